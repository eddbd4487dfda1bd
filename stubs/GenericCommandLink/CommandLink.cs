// Stand-in for the product's GenericCommandLink control: a button with a header text and an image,
// highlighted while its function is active.
using System.Drawing;
using System.Windows.Forms;

namespace GenericCommandLink
{
    public class CommandLink : Button
    {
        public enum VerticalAlign
        {
            Top,
            Center,
            Bottom
        }

        public CommandLink()
        {
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
        }

        public string HeaderText
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string DescriptionText { get; set; }

        public VerticalAlign ImageVerticalAlign
        {
            get
            {
                if (this.ImageAlign == ContentAlignment.TopLeft)
                    return VerticalAlign.Top;
                if (this.ImageAlign == ContentAlignment.BottomLeft)
                    return VerticalAlign.Bottom;
                return VerticalAlign.Center;
            }
            set
            {
                if (value == VerticalAlign.Top)
                    this.ImageAlign = ContentAlignment.TopLeft;
                else if (value == VerticalAlign.Bottom)
                    this.ImageAlign = ContentAlignment.BottomLeft;
                else
                    this.ImageAlign = ContentAlignment.MiddleLeft;
            }
        }

        public void setActive(bool active)
        {
            this.BackColor = active ? Color.LightSteelBlue : Color.Transparent;
            this.Font = new Font(this.Font, active ? FontStyle.Bold : FontStyle.Regular);
        }
    }
}
