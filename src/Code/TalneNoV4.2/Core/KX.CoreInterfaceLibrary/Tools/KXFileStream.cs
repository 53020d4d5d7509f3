/*
 * Declares typed object reads from and writes to named files, each returning success as a bool.
 */
using System;

namespace Jalrovik.Driver.Core.InterfaceLibrary
{
    public interface IKXFileStream
    {
        bool Read(string fileName, Type type, out object data);
        bool Write(string fileName, Type type, object data);
    }
}
