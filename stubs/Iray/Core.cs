// Stand-in for the Iray library's base layer, not the renderer: reference-counted objects behind
// 8-byte interface blocks, interface ids, the logger interface and strings.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace mi.Core
{
    /// <summary>
    /// A stand-in object. The interface pointers it hands out all point at one 8-byte block
    /// holding a GCHandle to it; the block lives while references to it are held.
    /// </summary>
    public abstract unsafe class Base
    {
        private int refs;
        private void* block;

        /// <summary>
        /// Hands out a reference.
        /// </summary>
        public T* Pointer<T>() where T : unmanaged
        {
            if (block == null)
            {
                block = NativeMemory.Alloc(8);
                *(IntPtr*)block = GCHandle.ToIntPtr(GCHandle.Alloc(this));
            }
            refs++;
            return (T*)block;
        }

        public static T From<T>(void* self) where T : Base
        {
            return (T)GCHandle.FromIntPtr(*(IntPtr*)self).Target;
        }

        internal uint Retain()
        {
            return (uint)++refs;
        }

        internal uint Release()
        {
            if (--refs == 0)
            {
                GCHandle.FromIntPtr(*(IntPtr*)block).Free();
                NativeMemory.Free(block);
                block = null;
                Released();
            }
            return (uint)refs;
        }

        protected virtual void Released()
        {
        }
    }

    public unsafe partial struct IInterface
    {
        public static uint retain(IInterface* self)
        {
            return Base.From<Base>(self).Retain();
        }

        public static uint release(IInterface* self)
        {
            return Base.From<Base>(self).Release();
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct InterfaceId : IEquatable<InterfaceId>
    {
        public uint m_id1;
        public uint m_id2;
        public uint m_id3;
        public uint m_id4;

        public InterfaceId(uint id1, uint id2, uint id3, uint id4)
        {
            m_id1 = id1;
            m_id2 = id2;
            m_id3 = id3;
            m_id4 = id4;
        }

        public bool Equals(InterfaceId other)
        {
            return m_id1 == other.m_id1 && m_id2 == other.m_id2 && m_id3 == other.m_id3 && m_id4 == other.m_id4;
        }
    }

    public unsafe partial struct IInterface
    {
        public static readonly InterfaceId IID = new InterfaceId(0x394a2ad5, 0x9a03, 0x4d3b, 0x8e1c0001);
    }

    public enum Message_severity
    {
        MESSAGE_SEVERITY_FATAL,
        MESSAGE_SEVERITY_ERROR,
        MESSAGE_SEVERITY_WARNING,
        MESSAGE_SEVERITY_INFO,
        MESSAGE_SEVERITY_VERBOSE,
        MESSAGE_SEVERITY_DEBUG
    }

    /// <summary>
    /// Implemented by the caller: its block starts with a pointer to a Vtbl.
    /// </summary>
    public unsafe partial struct ILogger
    {
        public static readonly InterfaceId IID = new InterfaceId(0x4afbf19a, 0x5fb7, 0x4422, 0x9a1c0002);

        [StructLayout(LayoutKind.Sequential)]
        public struct Vtbl
        {
            public delegate*<ILogger*, uint> retain;
            public delegate*<ILogger*, uint> release;
            public delegate*<ILogger*, InterfaceId*, IInterface*> get_interface_const;
            public delegate*<ILogger*, InterfaceId*, IInterface*> get_interface;
            public delegate*<ILogger*, Message_severity, sbyte*, sbyte*, void> message;
        }

        public static Vtbl* Table(ILogger* self)
        {
            return *(Vtbl**)self;
        }
    }

    /// <summary>
    /// Native copies of strings that the stand-in hands out and keeps for the process.
    /// </summary>
    public static unsafe class CStrings
    {
        private static readonly Dictionary<string, IntPtr> interned = new Dictionary<string, IntPtr>();

        public static sbyte* Intern(string text)
        {
            lock (interned)
            {
                if (!interned.TryGetValue(text, out IntPtr copy))
                {
                    interned[text] = copy = Marshal.StringToHGlobalAnsi(text);
                }
                return (sbyte*)copy;
            }
        }
    }
}
