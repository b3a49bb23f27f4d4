/*
 * Custom-paints each row of a checked list box as a square outline sized from the row height, the
 * item text to its right, and a Wingdings character over the square when the item is checked.
 * Everything happens in the one OnDrawItem override, which uses the control's BackColor and
 * ForeColor and disposes each brush and font right after use.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace ValleTix
{
    [ToolboxBitmap(typeof(CheckedListBox))]
    public class BigCheckedListBox : System.Windows.Forms.CheckedListBox
    {
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // A negative index means there is no item, so only the background is painted.
            if (e.Index >= 0 && Items.Count > 0)
            {
                Rectangle r = e.Bounds;
                Point p = new Point(r.X, r.Y);

                // Draw the box.
                Rectangle r_box = new Rectangle(p, new Size(r.Height, r.Height));
                // Filling the square with BackColor paints over the selection colour that
                // DrawBackground may have laid down in that area.
                using (SolidBrush item_background_brush = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(item_background_brush, r_box);
                }

                // Find the check glyph size.
                CheckBoxState item_state = GetItemChecked(e.Index) ?
                    CheckBoxState.CheckedNormal :
                    CheckBoxState.UncheckedNormal;
                Size glyph_size = CheckBoxRenderer.GetGlyphSize(e.Graphics, item_state);
                // dx is half the height left over after the glyph. For a 30-pixel row and a
                // 13-pixel glyph, dx = 8, so the square starts 4 pixels in and is 22 pixels wide.
                int dx = (r.Height - glyph_size.Height) / 2;

                // Center the box on the glyph.
                Point glyph_offset = new Point(r.X + dx / 2, r.Y + dx / 2);
                // The side is capped at 22 pixels, so the text drawn 22 pixels to the right never
                // overlaps the square.
                int radius = r.Height - dx;
                Rectangle r_glyph = new Rectangle(glyph_offset,
                    new Size(Math.Min(radius, 22),
                    Math.Min(radius, 22)));

                // Draw the glyph's box.
                e.Graphics.DrawRectangle(Pens.Black, r_glyph);

                // Draw the text to the right of the box.
                using (SolidBrush textcolor_brush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(Items[e.Index].ToString(),
                        this.Font, textcolor_brush,
                        glyph_offset.X + 22, r.Y);
                }

                // Draw a Wingding check where appropriate. Wingding 'ü'.
                if (item_state == CheckBoxState.CheckedNormal)
                {
                    using (SolidBrush glyph_brush = new SolidBrush(this.ForeColor))
                    {
                        using (Font wingdings_font = new Font("Wingdings",
                            14, FontStyle.Bold))
                        {
                            // The fixed -4 and +1 pixel offsets place the character over the
                            // square whatever the row height.
                            e.Graphics.DrawString("ü", wingdings_font, glyph_brush,
                                glyph_offset.X - 4, r.Y + 1);
                        }
                    }
                }
            }
        }
    }
}
