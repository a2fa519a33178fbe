/*
 * Named colour scheme with paired colours for the header, body, instruction and log areas, plus
 * tool strip and station name search colours.
 */
using System.Drawing;

namespace obrevex.controls
{
    public class Theme
    {
        public string Name;
        public Color ToolStripColor;
        public Color HeaderColor1;
        public Color HeaderColor2;
        public Color BodyColor1;
        public Color BodyColor2;

        public Color InstructionsColor1;
        public Color InstructionsColor2;
        public Color LogColor1;
        public Color LogColor2;

        public Color StationNameSearch_BodyColor;
        public Color StationNameSearch_TextColor;
    }
}
