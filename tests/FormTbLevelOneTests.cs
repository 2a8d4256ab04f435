/*
 * Works the main maintenance form through its toolbar. The tests cover moving between records with
 * the child list following, New and Edit with Save or Undo, Delete with its confirmation, and the
 * save prompt on close. Message boxes are answered through TestDatabase.Answer, registered before
 * the click that opens them. Broken rules are read from the form's error provider by reflection.
 */
using System.Windows.Forms;
using MicroFour.StrataFrame.UI.Windows.Forms;
using Xunit;

namespace AppTesteStrataFrame.Tests
{
    public class FormTbLevelOneTests
    {
        private static ToolStrip Toolbar(FormTbLevelOne form)
        {
            return TestDatabase.Get<ToolStrip>(form, "MaintenanceFormToolStrip1");
        }

        private static Textbox Name(FormTbLevelOne form)
        {
            return TestDatabase.Get<Textbox>(form, "txtNameLevelOne");
        }

        private static System.Windows.Forms.ListView List(FormTbLevelOne form)
        {
            return TestDatabase.Get<System.Windows.Forms.ListView>(form, "listView1");
        }

        [Fact]
        public void Next_and_Previous_move_the_name_and_the_level_two_list()
        {
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA", "BETA"))
            {
                // Both rows belong to BETA, which holds key 2.
                TestDatabase.Execute("INSERT INTO TbLevelTwo (IdLevelOne, NameLevelTwo, Qtde) VALUES (2, 'B1', 5), (2, 'B2', 0)");
                // In the idle state, adding a child is disabled.
                Assert.False(TestDatabase.Get<ToolStripButton>(form, "cmdAddProcedimento").Enabled);

                TestDatabase.Click(Toolbar(form), "Next");
                Assert.Equal("BETA", Name(form).Text);
                Assert.Equal(2, List(form).Items.Count);
                Assert.Equal("B1", List(form).Items[0].SubItems[2].Text);
                // Sub-item 3 shows Qtde.
                Assert.Equal("5", List(form).Items[0].SubItems[3].Text);

                TestDatabase.Click(Toolbar(form), "Previous");
                Assert.Equal("ALPHA", Name(form).Text);
                Assert.Equal(0, List(form).Items.Count);
                // Back in the idle state, the name box is read-only.
                Assert.True(Name(form).ReadOnly);
            }
        }

        [Fact]
        public void New_saves_a_named_record_and_refuses_an_empty_name()
        {
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA"))
            {
                TestDatabase.Click(Toolbar(form), "New");
                Assert.Equal("", Name(form).Text);
                TestDatabase.Click(Toolbar(form), "Save");
                // BrokenRuleProvider is a non-public instance property on StandardForm, so it is
                // read by reflection.
                ErrorProvider errors = (ErrorProvider)typeof(StandardForm).GetProperty("BrokenRuleProvider", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                Assert.Contains("NameLevelOne", errors.GetError(Name(form)));
                // The refused save wrote nothing, so only ALPHA remains.
                Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne"));

                Name(form).Text = "GAMMA";
                TestDatabase.Click(Toolbar(form), "Save");
                // GAMMA gets key 2, after ALPHA's 1.
                Assert.Equal(2, TestDatabase.Count("SELECT IdLevelOne FROM TbLevelOne WHERE NameLevelOne = 'GAMMA'"));
                // A successful save clears the error shown on the name box.
                Assert.Equal("", errors.GetError(Name(form)));
                Assert.True(Name(form).ReadOnly);
                Assert.Equal("GAMMA", Name(form).Text);
            }
        }

        [Fact]
        public void Edit_saves_the_change_and_Undo_puts_the_old_name_back()
        {
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA"))
            {
                TestDatabase.Click(Toolbar(form), "Edit");
                Name(form).Text = "CHANGED";
                TestDatabase.Click(Toolbar(form), "Save");
                Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne WHERE NameLevelOne = 'CHANGED'"));

                TestDatabase.Click(Toolbar(form), "Edit");
                Name(form).Text = "OTHER";
                // Undo brings back the last saved name, CHANGED, not the one typed before this
                // edit.
                TestDatabase.Click(Toolbar(form), "Undo");
                Assert.Equal("CHANGED", Name(form).Text);
                Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne WHERE NameLevelOne = 'CHANGED'"));
            }
        }

        [Fact]
        public void Delete_asks_then_removes_the_record_and_moves_to_a_remaining_one()
        {
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA", "BETA"))
            {
                TestDatabase.Execute("INSERT INTO TbLevelTwo (IdLevelOne, NameLevelTwo, Qtde) VALUES (2, 'B1', 0)");
                // Answering No to the confirmation leaves both rows in place.
                TestDatabase.Answer(DialogResult.No);
                TestDatabase.Click(Toolbar(form), "Delete");
                Assert.Equal(2, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne"));

                TestDatabase.Answer(DialogResult.Yes);
                TestDatabase.Click(Toolbar(form), "Delete");
                Assert.Equal(0, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne WHERE NameLevelOne = 'ALPHA'"));
                // After ALPHA is deleted, the form moves to BETA and lists its one child.
                Assert.Equal("BETA", Name(form).Text);
                Assert.Single(List(form).Items);

                // With the last record gone, or a new one undone on the empty table, the list is
                // emptied and the child buttons follow the idle state.
                TestDatabase.Answer(DialogResult.Yes);
                // This deletes the last row and leaves the table empty.
                TestDatabase.Click(Toolbar(form), "Delete");
                Assert.Empty(List(form).Items);
                TestDatabase.Click(Toolbar(form), "New");
                TestDatabase.Click(Toolbar(form), "Undo");
                // A New undone on the empty table leaves the form idle, with child adding
                // disabled.
                Assert.False(TestDatabase.Get<ToolStripButton>(form, "cmdAddProcedimento").Enabled);
            }
        }

        [Fact]
        public void Closing_with_pending_changes_asks_whether_to_save_them()
        {
            // There is no using block, because the test checks whether Close disposed the form.
            FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA");
            TestDatabase.Click(Toolbar(form), "Edit");
            Name(form).Text = "CLOSED";

            TestDatabase.Answer(DialogResult.Cancel);
            form.Close();
            // Cancel on the save prompt stops the close.
            Assert.False(form.IsDisposed);

            TestDatabase.Answer(DialogResult.Yes);
            form.Close();
            // Yes saves the pending edit and then lets the form close and be disposed.
            Assert.True(form.IsDisposed);
            Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelOne WHERE NameLevelOne = 'CLOSED'"));
        }
    }
}
