/*
 * Declares the font list and the measurement of watermark text, whose width and height are
 * returned through out parameters.
 */
using System.Collections.Generic;

namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IWatermark
    {
        List<string> GetFontList();
        void GetWatermarkDimension(out double width, out double height, string textText, string textFont, string textStyle, int textSize, int textAngle);
    }
}
