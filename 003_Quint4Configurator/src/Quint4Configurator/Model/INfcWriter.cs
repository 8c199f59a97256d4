/*
 * Writes a byte array and reports progress through Progress and ProgressChanged.
 */
using System;

namespace Quint4Configurator.Model
{
    public interface INfcWriter
    {
        int Progress { get; }

        event EventHandler ProgressChanged;

        void Write (byte[] data);

    }
}
