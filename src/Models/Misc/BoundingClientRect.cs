/*
 * Holds a rectangle's position and size as doubles: X, Y, Width and Height, plus the Top, Right,
 * Bottom and Left edges.
 */
namespace App_ConsoleDx.Models.Misc
{
    public class BoundingClientRect
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public double Left { get; set; }
    }
}
