/*
 * Holds a message together with a map from each user choice to a function that returns the next
 * ValidateOptions, so one prompt can lead to another.
 */
using System;
using System.Collections.Generic;

namespace Jalrovik.Driver.Core.InterfaceLibrary.Tools
{
    public class ValidateOptions
    {
        public string Message { get; private set; }
        public IDictionary<UserOptions, Func<ValidateOptions>> Options { get; private set; }

        public ValidateOptions( string message, IDictionary<UserOptions, Func<ValidateOptions>> options )
        {
            Message = message;
            Options = options;
        }
    }
}
