/*
 * A tree view that custom-draws the text of nodes tagged with an AmtSystem or AmtMpsServer. It
 * shows a 16x16 icon for the object's ForceIPOption at the node's left edge and draws the label 18
 * pixels to the right. InitializeComponent sets DrawMode to OwnerDrawText and hooks
 * AmtTreeView_DrawNode, so every node's text drawing goes through that handler. Untagged nodes,
 * other tag types, and AmtSystem objects with MyComputer set are left to default drawing.
 */
namespace ManageabilityControls
{
    using System.Windows.Forms;
    
    using System.Drawing;
    using ManageabilityStack;

    public class AmtTreeView : TreeView
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container only when called from Dispose rather than a finalizer,
        /// then lets the base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // AmtTreeView
            this.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.LineColor = System.Drawing.Color.Black;
            this.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.AmtTreeView_DrawNode);
            this.ResumeLayout(false);

        }


        public AmtTreeView()
        {
            InitializeComponent();
        }

   
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }



        /// <summary>
        /// Each branch repaints the whole label area itself: it erases with white, draws the icon,
        /// then draws text in either the normal or the focused style.
        /// </summary>
        private void AmtTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                e.DrawDefault = true;
                return;
            }
            // The exact type check means a subclass of AmtSystem does not match here and falls
            // through to default drawing.
            if (e.Node.Tag.GetType() == typeof(AmtSystem))
            {
                AmtTreeView myTreeView = sender as AmtTreeView;
                AmtSystem mySystem = (AmtSystem)e.Node.Tag;
                if (mySystem.MyComputer) { e.DrawDefault = true; return; }
                Icon ipIcon = null;
                // Any option value outside these three cases leaves ipIcon null, so the white area
                // is drawn with no icon.
                switch (mySystem.HostNameIdentity.ForceIPOption)
                {
                    case ForceIPOption.ForceNone: ipIcon = Properties.Resources.IPUseAny; break;
                    case ForceIPOption.ForceIPv4: ipIcon = Properties.Resources.IPv4Icon; break;
                    case ForceIPOption.ForceIPv6: ipIcon = Properties.Resources.IPv6Icon; break;
                }

                Font nodeFont = e.Node.NodeFont;
                // The node's own font takes precedence, and the control's font is used when the
                // node has none.
                if (nodeFont == null) nodeFont = myTreeView.Font;

                Rectangle textBounds =  e.Bounds;
                // The label moves 18 pixels right to leave room for the 16-pixel icon. For
                // example, with e.Bounds at X=40 and width 60, the text is drawn at X=58 with
                // width 78.
                textBounds = new Rectangle(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width + 18, e.Bounds.Height);

                // Node bounds widened by 36 pixels are filled white so that earlier icon and text
                // pixels are cleared before the redraw.
                Rectangle deleteBound = new Rectangle(e.Node.Bounds.X, e.Node.Bounds.Y, e.Node.Bounds.Width + 36, e.Node.Bounds.Height);
            
                Rectangle drawableBounds = new Rectangle(e.Node.Bounds.X, e.Node.Bounds.Y, 16, 16);

                e.Graphics.FillRectangle(Brushes.White, deleteBound);
                if (ipIcon != null) e.Graphics.DrawIcon(ipIcon, drawableBounds);


                // Focused nodes get a highlight fill with a dotted border. The border is one pixel
                // smaller in each dimension so its right and bottom edges fall inside the filled
                // rectangle.
                if ((e.State & TreeNodeStates.Focused) == 0)
                {
                    e.Graphics.DrawString(e.Node.Text, nodeFont, SystemBrushes.ControlText, textBounds);
                }
                else
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, textBounds);
                    using (Pen p = new Pen(Color.Black))
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Rectangle rect = textBounds;
                        rect.Size = new Size(rect.Width - 1, rect.Height - 1);
                        e.Graphics.DrawRectangle(p, rect);
                        e.Graphics.DrawString(e.Node.Text, nodeFont, SystemBrushes.HighlightText, textBounds);
                    }
                }
            }
            else if (e.Node.Tag.GetType() == typeof(AmtMpsServer))
            {
                AmtTreeView myTreeView = sender as AmtTreeView;
                AmtMpsServer myServer = (AmtMpsServer)e.Node.Tag;
                Icon ipIcon = null;
                switch (myServer.NetworkNameIdentity.ForceIPOption)
                {
                    case ForceIPOption.ForceNone: ipIcon = Properties.Resources.IPUseAny; break;
                    case ForceIPOption.ForceIPv4: ipIcon = Properties.Resources.IPv4Icon; break;
                    case ForceIPOption.ForceIPv6: ipIcon = Properties.Resources.IPv6Icon; break;
                }

                Font nodeFont = e.Node.NodeFont;
                if (nodeFont == null) nodeFont = myTreeView.Font;

                Rectangle textBounds = e.Bounds;
                textBounds = new Rectangle(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width + 18, e.Bounds.Height);

                Rectangle deleteBound = new Rectangle(e.Node.Bounds.X, e.Node.Bounds.Y, e.Node.Bounds.Width + 36, e.Node.Bounds.Height);

                Rectangle drawableBounds = new Rectangle(e.Node.Bounds.X, e.Node.Bounds.Y, 16, 16);

                e.Graphics.FillRectangle(Brushes.White, deleteBound);
                if (ipIcon != null) e.Graphics.DrawIcon(ipIcon, drawableBounds);


                if ((e.State & TreeNodeStates.Focused) == 0)
                {
                    e.Graphics.DrawString(e.Node.Text, nodeFont, SystemBrushes.ControlText, textBounds);
                }
                else
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, textBounds);
                    using (Pen p = new Pen(Color.Black))
                    {
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        Rectangle rect = textBounds;
                        rect.Size = new Size(rect.Width - 1, rect.Height - 1);
                        e.Graphics.DrawRectangle(p, rect);
                        e.Graphics.DrawString(e.Node.Text, nodeFont, SystemBrushes.HighlightText, textBounds);
                    }
                }
            }
            else
            {
                // Tags of any other type keep the standard tree view rendering.
                e.DrawDefault = true;
            }
        }
    }
}
