// The tests drive the screens and input states the game keeps internal.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BeatThemAll.Tests")]
