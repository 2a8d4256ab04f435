/*
 * Tests the business objects directly against a fresh database, with no form in between. Covered
 * are saving a new parent before its new children, undoing one row or all rows, required-field
 * rules, deletes held back until the save, and listing the counters. Each test first rebuilds the
 * database through TestDatabase.Create with the given TbLevelOne names. The key checks expect keys
 * to follow insertion order, so one seeded name holds key 1 and the next saved row gets key 2.
 */
using System.Data;
using MicroFour.StrataFrame.Business;
using Xunit;

namespace AppTesteStrataFrame.Tests
{
    public class BusinessObjectTests
    {
        [Fact]
        public void A_new_parent_saved_first_hands_its_key_to_its_new_children()
        {
            TestDatabase.Create("ALPHA");
            TbLevelOneBO levelOne = new TbLevelOneBO();
            // Setting ParentBusinessObject links the child to levelOne, which is where the
            // children get the parent's key when they are saved.
            TbLevelTwoBO levelTwo = new TbLevelTwoBO { ParentBusinessObject = levelOne };
            levelOne.Add();
            levelOne.NameLevelOne = "BETA";
            levelTwo.Add();
            levelTwo.NameLevelTwo = "FIRST";
            levelTwo.Add();
            levelTwo.NameLevelTwo = "SECOND";
            // While the parent is unsaved, its new children hold -1 as the parent key.
            Assert.Equal(-1, levelTwo.IdLevelOne);

            // The parent must be saved first. Its save gets key 2 from the database, because ALPHA
            // already holds 1, and the child save then writes that key into both pending rows.
            Assert.True(levelOne.Save());
            Assert.True(levelTwo.Save());

            // Count returns the first column of the first row as a long, so here it reads the key
            // and not a count.
            long key = TestDatabase.Count("SELECT IdLevelOne FROM TbLevelOne WHERE NameLevelOne = 'BETA'");
            Assert.Equal(2, key);
            Assert.Equal(2, levelOne.IdLevelOne);
            Assert.Equal(2, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelTwo WHERE IdLevelOne = @p0", key));
            Assert.Equal(BusinessEditingState.Idle, levelTwo.EditingState);
        }

        [Fact]
        public void Undo_of_the_current_row_leaves_the_other_pending_rows()
        {
            TestDatabase.Create("ALPHA", "BETA");
            TbLevelOneBO levelOne = new TbLevelOneBO();
            levelOne.FillDataTable("SELECT * FROM TbLevelOne");
            levelOne.Add();
            levelOne.NameLevelOne = "KEPT";
            levelOne.Add();
            levelOne.NameLevelOne = "DROPPED";

            // Only DROPPED goes: the two seeded rows plus KEPT make 3, and KEPT becomes the
            // current row.
            levelOne.Undo(BusinessUndoType.CurrentRowOnly);
            Assert.Equal(3, levelOne.Count);
            Assert.Equal("KEPT", levelOne.NameLevelOne);

            levelOne.Edit();
            levelOne.NameLevelOne = "CHANGED";
            // Undoing an edit on a row that is still being added goes back to its added values;
            // the row itself stays.
            levelOne.Undo(BusinessUndoType.CurrentRowOnly);
            Assert.Equal("KEPT", levelOne.NameLevelOne);

            // ALPHA holds key 1, so this edit and undo happen on a row that is already saved, and
            // the saved name comes back.
            levelOne.SeekToPrimaryKey(1);
            levelOne.Edit();
            levelOne.NameLevelOne = "CHANGED";
            levelOne.Undo(BusinessUndoType.CurrentRowOnly);
            Assert.Equal("ALPHA", levelOne.NameLevelOne);

            // The save writes only the one pending row, KEPT, so the table ends with 3 rows.
            Assert.True(levelOne.Save());
            Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne WHERE NameLevelOne = 'KEPT'"));
            Assert.Equal(3, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne"));
        }

        [Fact]
        public void Undo_of_everything_goes_back_to_the_saved_rows_and_idle()
        {
            TestDatabase.Create("ALPHA");
            TbLevelOneBO levelOne = new TbLevelOneBO();
            levelOne.FillDataTable("SELECT * FROM TbLevelOne");
            levelOne.Edit();
            levelOne.NameLevelOne = "CHANGED";
            levelOne.Add();

            // AllRows drops the added row and reverts the edit in one step.
            levelOne.Undo(BusinessUndoType.AllRows);

            Assert.Equal(1, levelOne.Count);
            Assert.Equal("ALPHA", levelOne.NameLevelOne);
            Assert.Equal(BusinessEditingState.Idle, levelOne.EditingState);
        }

        [Fact]
        public void A_broken_required_field_stops_the_save()
        {
            TestDatabase.Create();
            TbLevelOneBO levelOne = new TbLevelOneBO();
            levelOne.Add();
            // A name made only of spaces breaks the required rule, so the save returns false and
            // the object stays in Adding.
            levelOne.NameLevelOne = "   ";
            Assert.False(levelOne.Save());
            Assert.Equal(BusinessEditingState.Adding, levelOne.EditingState);

            TbLevelThreeBO levelThree = new TbLevelThreeBO();
            levelThree.Add();
            levelThree.IdLevelTwo = 1;
            levelThree.NameLevelThree = "NO COUNTER";
            // CheckRulesOnRow reports the missing counter without trying a save.
            Assert.False(levelThree.CheckRulesOnRow(false));
            Assert.False(levelThree.Save());
            levelThree.IdCounter = 2;
            Assert.True(levelThree.Save());

            // The first object never saved, so TbLevelOne stays empty.
            Assert.Equal(0, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne"));
            Assert.Equal(2, TestDatabase.Count("SELECT IdCounter FROM TbLevelThree"));
        }

        [Fact]
        public void A_deleted_row_stays_in_the_table_until_the_save()
        {
            TestDatabase.Create("ALPHA", "BETA");
            // Two of the three rows belong to parent 2.
            TestDatabase.Execute("INSERT INTO TbLevelTwo (IdLevelOne, NameLevelTwo, Qtde) VALUES (1, 'A', 0), (2, 'B', 0), (2, 'C', 0)");
            TbLevelTwoBO levelTwo = new TbLevelTwoBO();
            // Only B and C load, B first.
            levelTwo.FillByParentPrimaryKey(2);
            Assert.Equal(2, levelTwo.Count);
            Assert.Equal("B", levelTwo.NameLevelTwo);

            // The delete hides B from Count and moves to C at once, but the database keeps all 3
            // rows until Save.
            levelTwo.DeleteCurrentRow();
            Assert.Equal(1, levelTwo.Count);
            Assert.Equal("C", levelTwo.NameLevelTwo);
            Assert.Equal(3, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelTwo"));

            Assert.True(levelTwo.Save());
            Assert.Equal(0, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelTwo WHERE NameLevelTwo = 'B'"));
        }

        [Fact]
        public void FillAll_lists_the_three_counters()
        {
            // No names are seeded, yet three counters exist, so the schema script itself fills
            // TbCounter.
            TestDatabase.Create();
            TbCounterBO counters = new TbCounterBO();
            counters.FillAll();
            Assert.Equal(3, counters.Count);
            counters.MoveLast();
            Assert.Equal(3, counters.IdCounter);
        }
    }
}
