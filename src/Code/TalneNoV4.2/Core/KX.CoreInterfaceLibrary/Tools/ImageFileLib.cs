/*
 * Declares image file checks: a synchronous true/false test and an asynchronous one that returns
 * both a flag and an ImageStatus reason.
 */
using System;
using System.Threading.Tasks;

namespace Jalrovik.Driver.Core.InterfaceLibrary.Tools
{

    public enum ImageStatus
    {
        STATUS_OK,
        STATUS_INVALIDFILE,
        STATUS_INVALIDPATH
    }

    public interface IImageFile
    {
        bool IsValidImageFile(string imageFileName);

        Task<Tuple<bool, ImageStatus>> IsValidImageWMFile(string imageFileName);
    }

}
