/*
 * Holds profiler timing records: a session maps two levels of string keys to lists of entries,
 * each with start, end and string metadata.
 */
#nullable enable
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using BeatThemAll;

namespace profiler {
    public class ProfilerSession {
        public Dictionary<string, Dictionary<string, List<Entry_s>>> @this = [];
    }
    public enum EntryTypeEnum {
    }
    public struct Entry_s {
        public DateTime Start;
        public DateTime End;
        public Dictionary<string, string> Metadata;
    }
}
