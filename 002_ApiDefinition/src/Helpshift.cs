/*
 * Binds Objective-C messaging and a native class to managed code. Messaging binds the native
 * objc_msgSend symbol to three managed signatures, and the caller picks the one that matches a
 * selector's arguments and return type. HelpshiftApi is registered under the Objective-C name
 * "HelpshiftApi", and each Export attribute maps a selector to a managed method. __Registrar__
 * implements IManagedRegistrar, and its RegisterWrapperTypes adds nothing to the dictionary it
 * receives.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Foundation;
using ObjCRuntime;

using UIKit;

namespace ApiDefinition {
    internal static class Messaging {
        internal static Assembly this_assembly;

        /// <summary>
        /// All three externs bind the same objc_msgSend entry point, and the declared signature
        /// decides how the call passes arguments and reads the result. This one takes only the
        /// receiver and selector and returns a pointer.
        /// </summary>
        [DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
        [MethodImpl (MethodImplOptions.NoInlining)]
        public extern static IntPtr IntPtr_objc_msgSend (IntPtr receiver, IntPtr selector);

        [DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
        [MethodImpl (MethodImplOptions.NoInlining)]
        public extern static void void_objc_msgSend_NativeHandle_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle argument1, NativeHandle argument2, NativeHandle argument3);

        [DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
        [MethodImpl (MethodImplOptions.NoInlining)]
        public extern static void void_objc_msgSend_NativeHandle_NativeHandle (IntPtr receiver, IntPtr selector, NativeHandle argument1, NativeHandle argument2);

        [MethodImpl (MethodImplOptions.NoInlining)]
        static Messaging ()
        {
        }
    } /* class Messaging */
}

namespace ObjCRuntime
{
    public sealed class __Registrar__ : IManagedRegistrar {
        [MethodImpl (MethodImplOptions.NoInlining)]
        public __Registrar__() {
        }
        [MethodImpl (MethodImplOptions.NoInlining)]
        void IManagedRegistrar.RegisterWrapperTypes (System.Collections.Generic.Dictionary<global::System.RuntimeTypeHandle,global::System.RuntimeTypeHandle> wrapperTypes)
        {
        }
    }
}

namespace Helpshift
{
    [Register("HelpshiftApi", true)]
    public sealed class HelpshiftApi : NSObject
    {
        /// <summary>
        /// Each colon in the selector matches one parameter, so this selector's three colons match
        /// platformId, domain and config.
        /// </summary>
        [MethodImpl (MethodImplOptions.NoInlining)]
        [Export ("installWithPlatformId:domain:config:")]
        public void InstallWithPlatformId (string platformId, string domain, NSDictionary config)
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        [Export ("showFAQsWithViewController:config:")]
        public void ShowFAQsWithViewController (UIViewController viewController, NSDictionary config)
        {
        }

        [MethodImpl (MethodImplOptions.NoInlining)]
        static HelpshiftApi ()
        {
        }
    }
}
