/*
 * Scope logger: the constructor reports a Begin line and Dispose reports an End line with the same
 * message, so wrapping work in a using block brackets it in the output.
 */
using System;

namespace Tiled2Unity
{
    public class Logger : IDisposable
    {
        private readonly string message;

        public Logger(string fmt, params object[] args)
            : this(string.Format(fmt, args))
        {
        }

        public Logger(string message)
        {
            this.message = message;
            Log.Report("[Tiled2Unity]Begin: {0}", this.message);
        }

        public void Dispose()
        {
            Log.Report("[Tiled2Unity]End: {0}", message);
        }
    }
}
