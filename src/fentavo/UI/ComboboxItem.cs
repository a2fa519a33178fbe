using System;

namespace fentavo.UI
{
    /// <summary>
    /// An entry of the project selector: the project's name and its id.
    /// </summary>
    public class ComboboxItem
    {
        public string Text { get; set; }
        public Guid Guid { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
