/*
 * A menu entry holding display text, a name and an id. All three are set by its only constructor
 * and can still be changed afterward.
 */
namespace App_ConsoleDx.Models.Misc
{
    public class DataMenuItem
    {
        public DataMenuItem(string text, string name, string id)
        {
            Text = text;
            Name = name;
            Id = id;
        }

        public string Text { get; set; }
        public string Name { get; set; }
        public string Id { get; set; }
    }
}
