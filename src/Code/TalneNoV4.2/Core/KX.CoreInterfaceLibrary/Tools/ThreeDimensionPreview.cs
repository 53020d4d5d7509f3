/*
 * Declares a device preview renderer. Initialize and Destroy bracket the work; one call generates
 * the preview from device and option settings, one reports a bitmap size through a ref argument,
 * and one fills memory at a native pointer.
 */
using System;

namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IDevicePreview3D
    {

        bool Initialize();

        uint Generate3DDevicePreview(int nWidth, int nHeight, int nVendorID, int nGroupID, uint dwOption, ushort wColorSet, uint dwPrevSelected, uint dwSource, bool bFromSource, bool bIsKmTypeA, bool bIsStapleSaddle, int nTrayAToMailbox);

        bool Get3DDevicePreviewMemory(int nWidth, int nHeight, ref uint dw3DBmpSize);

        bool Get3DDevicePreviewData(int nWidth, int nHeight, nint byStream, ref uint dw3DBmpSize);

        void Destroy();

    }
}
