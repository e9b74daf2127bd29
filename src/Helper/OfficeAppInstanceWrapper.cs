/*
 * Wraps an Office application object so that disposal can first ask it to quit, then fully
 * releases it when it is a COM object and drops the reference. The COM check runs once, in the
 * constructor. Instance throws once the wrapper is disposed. TryQuitOnDispose must be set before
 * Dispose to have any effect.
 */
using System;
using System.Runtime.InteropServices;

namespace caltevia.Common.Utility.Dev.Helper
{
    public class OfficeAppInstanceWrapper<T> : IDisposable where T : class
    {
        private T _instance;
        private readonly bool _isCOM;
        private bool _tryQuitOnDispose;
        private bool _disposedValue;

        public OfficeAppInstanceWrapper(T instance)
        {
            Instance = instance;
            _isCOM = Marshal.IsComObject(instance);
        }

        public T Instance { get { if (_disposedValue) throw new ObjectDisposedException("The underlying Type has been disposed and should not be used anymore."); return _instance; } private set { _instance = value; } }

        public bool TryQuitOnDispose { get => _tryQuitOnDispose; set => _tryQuitOnDispose = value; }

        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {

                    // Try and close Office gracefully first
                    if (_isCOM && TryQuitOnDispose)
                    {
                        try
                        {
                            // Quit is called through late binding, so no interop type for the
                            // application is needed. Any failure is swallowed so that the release
                            // below still runs.
                            Instance.GetType().InvokeMember(
                               "Quit",
                               System.Reflection.BindingFlags.InvokeMethod,
                               null,
                               Instance,
                               null);
                        }
                        catch
                        {
                            // do nothing, if it fails the process will just turn into a zombie. 
                        }
                    }
                    // Release the whole thing onto the floor.
                    if (_isCOM)
                        Marshal.FinalReleaseComObject(Instance);

                    // The reference is cleared before the forced collection, so the wrapper no
                    // longer roots the released object.
                    Instance = null;
                    GC.Collect();
                }

                // The flag is set even when disposing is false, and later Dispose calls then do
                // nothing.
                _disposedValue = true;
            }
        }

    }
}
