// Stand-in for iTextSharp 4's colour class, iTextSharp.text.Color, which the served port of
// iTextSharp calls BaseColor: the colours the add-in names, each one shared instance with
// iTextSharp 4's RGB values, so that == keeps comparing them.
namespace iTextSharp.text
{
    public class Color : BaseColor
    {
        public static readonly Color BLACK = new Color(0, 0, 0);
        public static readonly Color BLUE = new Color(0, 0, 255);
        public static readonly Color CYAN = new Color(0, 255, 255);
        public static readonly Color LIGHT_GRAY = new Color(192, 192, 192);
        public static readonly Color GRAY = new Color(128, 128, 128);
        public static readonly Color GREEN = new Color(0, 255, 0);
        public static readonly Color MAGENTA = new Color(255, 0, 255);
        public static readonly Color ORANGE = new Color(255, 200, 0);
        public static readonly Color PINK = new Color(255, 175, 175);
        public static readonly Color RED = new Color(255, 0, 0);
        public static readonly Color WHITE = new Color(255, 255, 255);
        public static readonly Color YELLOW = new Color(255, 255, 0);

        private Color(int red, int green, int blue) : base(red, green, blue) { }
    }
}
