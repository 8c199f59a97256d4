/*
 * Returns bytes read and reports progress through Progress and ProgressChanged.
 */
using System;

namespace Quint4Configurator.Model
{
    public interface INfcReader
    {
        int Progress { get; }

        event EventHandler ProgressChanged;

        byte[] Read ();
    }
}
