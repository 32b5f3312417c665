using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Login.ControlLibrary.Controls;
using Xunit;

namespace ControlLibrary.Tests
{
    public class MenuTests
    {
        private class Page : AbstractSubForm
        {
            public bool Valid = true;
            public override bool IsFormValid() { return Valid; }
        }

        [Fact]
        public void ActiveIndexHashSwitchesThePageAfterThePreChangeEvent()
        {
            // Built as frmMain's designer builds ctrMain: main items, the second with sub items.
            FormMain ctrMain = new FormMain { Dock = DockStyle.Fill };
            MainMenuItem home = new MainMenuItem { Name = "mmiHome", Text = "Home" };
            MainMenuItem infra = new MainMenuItem { Name = "mmiInfra", Text = "Infrastructure" };
            infra.SubMenu.Add(new SubMenuItem { Name = "smiAD", Text = "AD setup", ParentIndex = 1 });
            infra.SubMenu.Add(new SubMenuItem { Name = "smiLaunchers", Text = "Launchers", ParentIndex = 1 });
            ctrMain.MenuItems.Add(home);
            ctrMain.MenuItems.Add(infra);

            List<string> seen = new List<string>();
            Page loaded = null;
            // Like frmMain: the pre-change handler still sees the page being left, the change
            // handler loads the new one.
            ctrMain.MenuItemPreChanged += s => seen.Add("pre " + ctrMain.ActiveIndex + "," + ctrMain.ActiveSubIndex);
            ctrMain.MenuItemChanged += s =>
            {
                seen.Add("changed " + ctrMain.ActiveIndex + "," + ctrMain.ActiveSubIndex);
                loaded = new Page();
                ctrMain.LoadForm(loaded);
            };

            using (Form host = Ui.Show(new Size(800, 500), ctrMain))
            {
                // The first layout selects the first main item.
                Assert.Equal(100, ctrMain.ActiveIndexHash);
                Assert.True(home.Active);
                Assert.Same(loaded, ctrMain.LoadedForm);

                seen.Clear();
                Page left = loaded;
                ctrMain.ActiveIndexHash = 202;
                Assert.Equal(new[] { "pre 0,-1", "changed 1,1" }, seen);
                Assert.Equal(new[] { "Infrastructure", "Launchers" }, ctrMain.MenuPath);
                Assert.True(infra.Active);
                Assert.False(home.Active);
                Assert.True(infra.SubMenu[1].Active);
                Assert.NotSame(left, ctrMain.LoadedForm);
                Assert.True(left.IsDisposed);
                Assert.False(ctrMain.LoadedForm.TopLevel);
                // A new layout keeps the selection.
                ctrMain.PerformLayout();
                Assert.Equal(202, ctrMain.ActiveIndexHash);
                // A sub item past the end of its list is kept, and the menu goes on from it.
                ctrMain.ActiveIndexHash = 203;
                ctrMain.ActiveIndexHash = 100;
                ctrMain.ActiveIndexHash = 202;
                Assert.True(infra.SubMenu[1].Active);

                // A page that is not valid keeps the menu where it is.
                loaded.Valid = false;
                seen.Clear();
                ctrMain.ActiveIndexHash = 201;
                Assert.Empty(seen);
                Assert.Equal(202, ctrMain.ActiveIndexHash);
            }
        }
    }
}
