/*
 * Creates two fonts once per instance and returns those same objects on every call, so callers
 * share them instead of building new fonts.
 */
using System.Drawing;

namespace DalleVia.Helpers
{
    public class FontRepository
    {
        Font _buttonOnlineFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
        Font _cellFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);    

        public Font GetButtonOnlineFont() { return _buttonOnlineFont; }

        public Font GetCellFont() { return _cellFont; }

    }
}
