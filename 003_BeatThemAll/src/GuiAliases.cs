// The GUI files shorten [MethodImpl(MethodImplOptions.NoInlining)] to [M(O.NoInlining)].
global using M = System.Runtime.CompilerServices.MethodImplAttribute;
global using O = System.Runtime.CompilerServices.MethodImplOptions;
