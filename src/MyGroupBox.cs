/*
 * A GroupBox that paints its own border in BorderColor, which defaults to black, and draws the
 * caption over the border on a patch of the box's back color.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SLIMProgrammer
{
    class MyGroupBox : GroupBox
    {
        Color borderColor;
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public MyGroupBox()
        {
            borderColor = Color.Black;
            DoubleBuffered = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size tSize = TextRenderer.MeasureText(Text, Font);
            Rectangle borderRect = ClientRectangle;

            // The border starts half a caption height down, so the top edge runs through the
            // middle of the text: with a 20-pixel caption, the border starts at y 10 and is 10
            // pixels shorter.
            borderRect.Y = borderRect.Y + (tSize.Height / 2);
            borderRect.Height = borderRect.Height - (tSize.Height / 2);
            ControlPaint.DrawBorder(e.Graphics, borderRect, borderColor, ButtonBorderStyle.Solid);
            Rectangle textRect = ClientRectangle;
            textRect.X = textRect.X + 6;
            textRect.Width = tSize.Width;
            textRect.Height = tSize.Height;
            // Filling the caption rectangle with BackColor first hides the border line behind the
            // text.
            using (SolidBrush backBrush = new SolidBrush(this.BackColor), foreBrush = new SolidBrush(this.ForeColor))
            {
                e.Graphics.FillRectangle(backBrush, textRect);
                e.Graphics.DrawString(this.Text, this.Font, foreBrush, textRect);
            }
        }
    }
}
