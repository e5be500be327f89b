/*
 * A Panel that hosts pages. Every child is treated as a MyTabPage, and only pages whose
 * ScreenIndex matches the selected index are visible. Each page is stretched to fill the panel
 * whenever its size changes. The selection is stored, so callers can read back both the screen
 * index and the child position of the shown page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lanvavik
{
    public class MyTab : System.Windows.Forms.Panel
    {
        public Form1 SParent;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        int SelectedIndex, ServID, SelectedPage;

        public MyTab()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            SizeChanged += new System.EventHandler(this.MyTab_SizeChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.Color.SteelBlue;
        }
        #endregion

        /// <summary>
        /// Walks the children backwards because disposing a child also removes it from Controls,
        /// which would shift later indices in a forward loop. If one child fails to dispose, the
        /// error is ignored and the loop continues.
        /// </summary>
        public void ClearPage()
        {
            for (int i = this.Controls.Count - 1; i >= 0; i--)
            {
                try
                {
                    this.Controls[i].Dispose();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns the last selected screen index and writes the child position of its page to
        /// Page; both are 0 before any selection.
        /// </summary>
        public int GetSelectedIndex(ref int Page)
        {
            Page = SelectedPage;
            return SelectedIndex;
        }

        /// <summary>
        /// Index must lie in 0 to Controls.Count - 1, or nothing changes. It is then matched
        /// against each page's ScreenIndex rather than used as a position. Every child is cast to
        /// MyTabPage, so any other control throws InvalidCastException. For example, pages with
        /// ScreenIndex 2, 0, 1 and Index 0 show only the second child and set SelectedPage to 1. If
        /// several pages share the index, all of them are shown and the last becomes SelectedPage.
        /// </summary>
        public void SetSelectedIndex(int Index, int Serv)
        {
            if ((Index >= 0) && (Index < this.Controls.Count))
            {
                SelectedIndex = Index;
                ServID = Serv;

                for (int i = 0; i < this.Controls.Count; i++)
                {
                    bool bFlag = ((MyTabPage)(this.Controls[i])).ScreenIndex == SelectedIndex;
                    if (bFlag)
                        SelectedPage = i;
                    this.Controls[i].Visible = bFlag;
                    if (bFlag == true)
                    {
                        this.Controls[i].Visible = true;
                        this.Controls[i].Invalidate();
                        this.Controls[i].Update();
                    }
                    else
                        this.Controls[i].Visible = false;
                }
            }
        }

        private void MyTab_SizeChanged(object sender, EventArgs e)
        {
            Set();
        }

        /// <summary>
        /// Places every child at the origin with the panel's full size and repaints it immediately.
        /// </summary>
        public void Set()
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {

                this.Controls[i].Location = new System.Drawing.Point(0, 0);
                this.Controls[i].Size = Size;
                this.Controls[i].Update();
            }
        }
    }
}
