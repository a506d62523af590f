using System.Drawing;

namespace BelviLix.Plugins.CAD.Ribbon
{
    /// <summary>
    /// One ribbon button: the command it runs, its id, texts and icons. A position of -1 puts it
    /// after the buttons already in the panel.
    /// </summary>
    public class RibbonCommand
    {
        public RibbonCommand(string command, string id, string text, string description, string toolTip, Bitmap largeImage, Bitmap smallImage, Bitmap logo, int position)
        {
            Command = command;
            Id = id;
            Text = text;
            Description = description;
            ToolTip = toolTip;
            LargeImage = largeImage;
            SmallImage = smallImage;
            Logo = logo;
            Position = position;
        }

        public string Command { get; }

        public string Id { get; }

        public string Text { get; }

        public string Description { get; }

        public string ToolTip { get; }

        public Bitmap LargeImage { get; }

        public Bitmap SmallImage { get; }

        public Bitmap Logo { get; }

        public int Position { get; }
    }
}
