// Stand-in for Apple's Foundation framework as bound for .NET on iOS (namespace Foundation): the
// object, error, URL, string, set, data and range types and the binding attributes that the game's
// iOS services and the Helpshift binding use. No iOS workload can be had here.
using System;
using System.Collections.Generic;

namespace Foundation
{
    public class NSObject : IDisposable
    {
        public void Dispose() { }
    }

    public class NSError : NSObject
    {
        public NSError(NSString domain, nint code)
        {
            Domain = domain?.ToString();
            Code = code;
        }

        public string Domain { get; }
        public nint Code { get; }
        public string LocalizedDescription => $"The operation couldn't be completed. ({Domain} error {Code}.)";
    }

    public class NSString : NSObject
    {
        readonly string value;

        public NSString(string str) { value = str; }

        public override string ToString() => value;
    }

    public class NSUrl : NSObject
    {
        public NSUrl(string urlString) { }
    }

    public class NSSet<TKey> : NSObject where TKey : class
    {
        internal readonly HashSet<TKey> items;

        public NSSet(params TKey[] objs) { items = new HashSet<TKey>(objs); }
    }

    public class NSData : NSObject { }

    public class NSDictionary : NSObject { }

    public struct NSRange
    {
        public nint Location;
        public nint Length;

        public NSRange(nint start, nint len)
        {
            Location = start;
            Length = len;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name, bool isWrapper) { }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(string selector) { }
    }
}

namespace ObjCRuntime
{
    /// <summary>Stand-in for the native object handle of .NET for iOS.</summary>
    public readonly struct NativeHandle { }

    /// <summary>Stand-in for the managed static registrar's per-assembly interface (the part the binding implements).</summary>
    public interface IManagedRegistrar
    {
        void RegisterWrapperTypes(Dictionary<RuntimeTypeHandle, RuntimeTypeHandle> type_map);
    }
}
