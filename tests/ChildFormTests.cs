/*
 * Drives FormTbLevelOne and its level-two and level-three editor dialogs through their private
 * controls. Each WhenShown callback is registered before the click that opens the dialog, because
 * Click does not return until the dialog closes. A callback registered inside another one waits
 * for a dialog opened from the outer dialog. The tests check that the main form's Save writes
 * level-two changes, and that the level-two editor's own save writes level-three changes.
 */
using System.Windows.Forms;
using MicroFour.StrataFrame.UI.Windows.Forms;
using Xunit;

namespace AppTesteStrataFrame.Tests
{
    public class ChildFormTests
    {
        /// <summary>
        /// Clicks the toolbar item with this text on the main form's maintenance toolbar.
        /// </summary>
        private static void ClickToolbar(FormTbLevelOne form, string text)
        {
            TestDatabase.Click(TestDatabase.Get<ToolStrip>(form, "MaintenanceFormToolStrip1"), text);
        }

        private static System.Windows.Forms.ListView List(Form form)
        {
            return TestDatabase.Get<System.Windows.Forms.ListView>(form, "listView1");
        }

        /// <summary>
        /// The edit and delete buttons for child rows act on the selected list item, so each test
        /// selects one before using them.
        /// </summary>
        private static void SelectFirst(Form form)
        {
            List(form).Items[0].Selected = true;
        }

        [Fact]
        public void A_level_two_added_to_a_new_record_is_saved_with_the_record_s_key()
        {
            // It starts true, so the assertion below passes only if the callback ran and found the
            // toolbar disabled.
            bool levelThreeToolbarEnabled = true;
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA"))
            {
                ClickToolbar(form, "New");
                TestDatabase.Get<Textbox>(form, "txtNameLevelOne").Text = "PARENT";
                TestDatabase.WhenShown<FormTbLevelTwoEditor>(editor =>
                {
                    // The level-three toolbar is read while the level-two record is new and not
                    // yet saved.
                    levelThreeToolbarEnabled = TestDatabase.Get<ToolStrip>(editor, "tsLevelThree").Enabled;
                    TestDatabase.Get<Textbox>(editor, "txtNameLevelTwo").Text = "CHILD";
                    TestDatabase.Click(editor, "cmdSave");
                });
                TestDatabase.Click(form, "cmdAddProcedimento");
                // Sub-item 2 is the level-two name column; sub-item 3 is its Qtde.
                Assert.Equal("CHILD", List(form).Items[0].SubItems[2].Text);

                ClickToolbar(form, "Save");

                Assert.False(levelThreeToolbarEnabled);
                // ALPHA holds key 1, so the new parent gets key 2 and the child must carry it.
                Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelTwo WHERE NameLevelTwo = 'CHILD' AND IdLevelOne = 2"));
                Assert.Equal(1, List(form).Items.Count);
                Assert.Equal("0", List(form).Items[0].SubItems[3].Text);
            }
        }

        [Fact]
        public void A_level_two_is_changed_kept_on_cancel_and_removed()
        {
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA"))
            {
                TestDatabase.Execute("INSERT INTO TbLevelTwo (IdLevelOne, NameLevelTwo, Qtde) VALUES (1, 'OLD', 0)");
                ClickToolbar(form, "Edit");
                SelectFirst(form);
                TestDatabase.WhenShown<FormTbLevelTwoEditor>(editor =>
                {
                    TestDatabase.Get<Textbox>(editor, "txtNameLevelTwo").Text = "NEW";
                    TestDatabase.Click(editor, "cmdSave");
                });
                // This opens the editor for the selected row, and the callback registered above
                // saves NEW.
                TestDatabase.Click(form, "cmdEditProcedimento");
                ClickToolbar(form, "Save");
                Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelTwo WHERE NameLevelTwo = 'NEW'"));

                ClickToolbar(form, "Edit");
                SelectFirst(form);
                TestDatabase.WhenShown<FormTbLevelTwoEditor>(editor =>
                {
                    TestDatabase.Get<Textbox>(editor, "txtNameLevelTwo").Text = "IGNORED";
                    // Cancel throws away the typed name, so the list still shows NEW.
                    TestDatabase.Click(editor, "cmdCancel");
                });
                TestDatabase.Click(form, "cmdEditProcedimento");
                Assert.Equal("NEW", List(form).Items[0].SubItems[2].Text);

                SelectFirst(form);
                // The row leaves the list at once, but the database loses it only at the toolbar
                // Save.
                TestDatabase.Click(form, "cmdDeleteProcedimento");
                Assert.Equal(0, List(form).Items.Count);
                ClickToolbar(form, "Save");
                Assert.Equal(0, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelTwo"));
            }
        }

        [Fact]
        public void A_level_three_needs_a_name_and_a_counter_and_is_saved_by_the_level_two_editor()
        {
            // Each flag records whether the dialog stayed open (DialogResult still None) after a
            // save that was refused.
            bool openWithoutCounter = false, openWithoutName = false;
            int listed = 0;
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA"))
            {
                TestDatabase.Execute("INSERT INTO TbLevelTwo (IdLevelOne, NameLevelTwo, Qtde) VALUES (1, 'LEVEL TWO', 0)");
                ClickToolbar(form, "Edit");
                SelectFirst(form);
                TestDatabase.WhenShown<FormTbLevelTwoEditor>(editor =>
                {
                    // This is registered inside the editor's callback, before cmdAddProcedimento
                    // opens the level-three dialog.
                    TestDatabase.WhenShown<FormTbLevelThreeEditor>(dialog =>
                    {
                        MicroFour.StrataFrame.UI.Windows.Forms.ComboBox counters = TestDatabase.Get<MicroFour.StrataFrame.UI.Windows.Forms.ComboBox>(dialog, "comboBox1");
                        listed = counters.Items.Count;
                        TestDatabase.Get<Textbox>(dialog, "txtNameLevelThree").Text = "LEVEL THREE";
                        // The first save has a name but no counter selected.
                        TestDatabase.Click(dialog, "cmdSave");
                        openWithoutCounter = dialog.DialogResult == DialogResult.None;
                        // Index 1 is the counter saved with key 2, as the final query checks.
                        counters.SelectedIndex = 1;
                        TestDatabase.Get<Textbox>(dialog, "txtNameLevelThree").Text = "";
                        TestDatabase.Click(dialog, "cmdSave");
                        openWithoutName = dialog.DialogResult == DialogResult.None;
                        TestDatabase.Get<Textbox>(dialog, "txtNameLevelThree").Text = "LEVEL THREE";
                        TestDatabase.Click(dialog, "cmdSave");
                    });
                    TestDatabase.Click(editor, "cmdAddProcedimento");
                    TestDatabase.Click(editor, "cmdSave");
                });
                TestDatabase.Click(form, "cmdEditProcedimento");
                ClickToolbar(form, "Save");
            }
            // The captured values are checked after the form is disposed.
            Assert.Equal(3, listed);
            Assert.True(openWithoutCounter);
            Assert.True(openWithoutName);
            Assert.Equal(1, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelThree WHERE IdLevelTwo = 1 AND IdCounter = 2 AND NameLevelThree = 'LEVEL THREE'"));
        }

        [Fact]
        public void A_level_three_delete_is_written_by_the_level_two_editor_s_save()
        {
            int listed = 0;
            using (FormTbLevelOne form = TestDatabase.ShowFormTbLevelOne("ALPHA"))
            {
                TestDatabase.Execute("INSERT INTO TbLevelTwo (IdLevelOne, NameLevelTwo, Qtde) VALUES (1, 'LEVEL TWO', 0)");
                TestDatabase.Execute("INSERT INTO TbLevelThree (IdLevelTwo, IdCounter, NameLevelThree) VALUES (1, 1, 'GONE')");
                ClickToolbar(form, "Edit");
                SelectFirst(form);
                TestDatabase.WhenShown<FormTbLevelTwoEditor>(editor =>
                {
                    // The level-two editor lists the one seeded level-three row.
                    listed = List(editor).Items.Count;
                    SelectFirst(editor);
                    TestDatabase.Click(editor, "cmdDeleteProcedimento");
                    TestDatabase.Click(editor, "cmdSave");
                });
                TestDatabase.Click(form, "cmdEditProcedimento");
                // The main form's Undo runs after the editor saved, and the row stays deleted.
                // This shows that the editor's save wrote the delete.
                ClickToolbar(form, "Undo");
            }
            Assert.Equal(1, listed);
            Assert.Equal(0, TestDatabase.Count("SELECT COUNT(*) FROM TbLevelThree"));
        }
    }
}
