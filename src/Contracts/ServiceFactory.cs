using System;
using Kingdee.BOS;

namespace Kingdee.K3.DI.Contracts
{
    /// <summary>
    /// Opens a new instance of the server class named after the contract (IXxx -> Server.Xxx),
    /// bound by name at run time, and disposes it on close.
    /// </summary>
    public static class ServiceFactory
    {
        public static T GetService<T>(Context ctx)
        {
            return (T)Activator.CreateInstance(Type.GetType("Server." + typeof(T).Name.Substring(1) + ", Server", true));
        }

        public static void CloseService(object service)
        {
            (service as IDisposable)?.Dispose();
        }
    }
}
