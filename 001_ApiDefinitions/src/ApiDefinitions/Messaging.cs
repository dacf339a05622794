/*
 * Declares bindings to the Objective-C runtime's objc_msgSend, overloaded by argument count so
 * managed code can send a selector to a native receiver with none, two or three pointer arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ObjCRuntime;

namespace ApiDefinitions {
    internal static class Messaging {
		/// <summary>
		/// Holds the assembly that defines HelpshiftApi.
		/// </summary>
		internal static System.Reflection.Assembly this_assembly = typeof (Helpshift.HelpshiftApi).Assembly;
		/// <summary>
		/// This is the only overload that returns a value, the raw pointer the message send yields.
		/// </summary>
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static IntPtr objc_msgSend (IntPtr receiver, IntPtr selector);
		/// <summary>
		/// All overloads bind one native symbol, so the parameter list chosen must match the
		/// selector's signature.
		/// </summary>
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3);
		[DllImport ("/usr/lib/libobjc.dylib", EntryPoint="objc_msgSend")]
		[MethodImpl (MethodImplOptions.NoInlining)]
		public extern static void objc_msgSend(IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2);
    }
}
