/*
 * Holds the module's start-up state and a small C runtime built on NativeMemory and GCHandle.
 * StartModule runs when the module loads and wraps InitializeModule in an error-message context.
 * RunModuleStart walks the native and per-appdomain stages, setting each stage's failure text
 * first and marking its Progress fields Started and then Finished. Exit callbacks go into a
 * growable array of function pointers: _atexit_m appends to it, _exit_callback drains it in
 * reverse, and _app_exit_callback also frees it. ResetModuleStartState puts the flags back to
 * their unstarted values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;

internal unsafe partial class Module1
{
    #region Module state
    // Per-appdomain and native initialisation done, unloading needed, entered and exited once,
    // default domain set up, progress of each start stage, users of the module, _cexit pending.
    internal static bool DefaultDomainInitializedPerProcess;
    internal static bool DefaultDomainInitializedNative;
    internal static bool DefaultDomainEntered;
    internal static int CurrentDomainInitialized;
    internal static int CurrentDomainUninitialized;
    internal static bool CurrentDomainIsDefaultDomain;
    internal static Progress CurrentDomainInitializedPerAppDomain;
    internal static Progress CurrentDomainInitializedNative;
    internal static Progress CurrentDomainInitializedVtables;
    internal static Progress CurrentDomainInitializedPerProcess;
    internal static int AllDomainsCount;
    internal static bool DefaultDomainInitializedNativeFromCCTOR;
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;
    /// <summary>
    /// Start and one-past-last of the exit-callback array in unmanaged memory;
    /// IsExitListUnallocated treats a null start as no list yet.
    /// </summary>
    internal static delegate*<void>* __onexitbegin_app_domain;
    internal static delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Capacity of that array in entries; _atexit_m doubles it when the array is full.
    /// </summary>
    internal static ulong __exit_list_size_app_domain;
    #endregion Module state

    #region C runtime
    /// <summary>
    /// Allocates through NativeMemory.Alloc, so blocks from here go back through NativeMemory.Free
    /// in delete, DeleteArray and free.
    /// </summary>
    internal static void* @new(ulong size)
    {
        return NativeMemory.Alloc((nuint)size);
    }

    internal static void delete(void* ptr, ulong size)
    {
        NativeMemory.Free(ptr);
    }

    internal static void* AllocateLargeBlock(ulong size)
    {
        return @new(size);
    }

    internal static void _Throw_bad_array_new_length()
    {
        throw new OutOfMemoryException("bad array new length");
    }

    internal static void DeleteArray(void* ptr)
    {
        NativeMemory.Free(ptr);
    }

    internal static void free(void* ptr)
    {
        NativeMemory.Free(ptr);
    }

    internal static sbyte* _strdup(sbyte* source)
    {
        if (source == null)
        {
            return null;
        }
        ulong length = (ulong)MemoryMarshal.CreateReadOnlySpanFromNullTerminated((byte*)source).Length;
        sbyte* copy = (sbyte*)@new(length + 1);
        Buffer.MemoryCopy(source, copy, length + 1, length + 1);
        return copy;
    }

    internal static void Sleep(uint milliseconds)
    {
        // uint.MaxValue wraps to -1, which Thread.Sleep takes as an infinite wait.
        Thread.Sleep((int)milliseconds);
    }

    /// <summary>
    /// Returns the pointer unchanged, so exit-list pointers passed through Encode and Decode stay
    /// raw addresses.
    /// </summary>
    internal static void* EncodePointer(void* ptr)
    {
        return ptr;
    }

    internal static void* DecodePointer(void* ptr)
    {
        return ptr;
    }

    /// <summary>
    /// An exception_ptr holds a GCHandle to the exception in its first 8 bytes; 0 is empty.
    /// </summary>
    internal static void __ExceptionPtrCopy(void* destination, void* source)
    {
        // Whatever the destination held is freed first, so overwriting a live exception_ptr leaves
        // no handle behind.
        __ExceptionPtrDestroy(destination);
        // A fresh handle to the same exception object is allocated, so source and destination each
        // free their own handle in __ExceptionPtrDestroy; an empty source leaves the destination
        // empty.
        IntPtr handle = new IntPtr(*(long*)source);
        *(long*)destination = handle == IntPtr.Zero ? 0L : GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(handle).Target)).ToInt64();
    }

    internal static void __ExceptionPtrDestroy(void* ptr)
    {
        // Only a non-zero slot holds a handle; it is freed and then zeroed, so a second destroy
        // does nothing.
        if (*(long*)ptr != 0L)
        {
            GCHandle.FromIntPtr(new IntPtr(*(long*)ptr)).Free();
            *(long*)ptr = 0L;
        }
    }

    internal static void __ehvec_ctor(void* ptr, ulong size, ulong count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        // A constructor that throws leaves the elements built so far destroyed in reverse order.
        ulong built = 0;
        try
        {
            for (; built < count; built++)
            {
                constructor((byte*)ptr + built * size);
            }
        }
        catch
        {
            // built counts completed elements: with count 3 and a throw on element 2, built is 2,
            // so elements 1 and then 0 are destroyed before the exception is rethrown.
            while (built > 0)
            {
                built--;
                destructor((byte*)ptr + built * size);
            }
            throw;
        }
    }
    #endregion C runtime

    #region Exit list
    internal static int _atexit_m(delegate*<void> function)
    {
        if (__onexitbegin_app_domain == null)
        {
            _initatexit_app_domain();
        }
        delegate*<void>* begin = (delegate*<void>*)DecodePointer(__onexitbegin_app_domain);
        ulong count = (ulong)(__onexitend_app_domain - __onexitbegin_app_domain);
        // A full array doubles. For example, capacity 4 holding 4 entries grows to 8 and is
        // reallocated to 64 bytes, at 8 bytes per function pointer.
        if (count == __exit_list_size_app_domain)
        {
            __exit_list_size_app_domain *= 2;
            begin = (delegate*<void>*)Marshal.ReAllocHGlobal((IntPtr)begin, (IntPtr)(long)(__exit_list_size_app_domain * 8)).ToPointer();
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(begin);
        }
        begin[count] = function;
        // The end is rebuilt from the start pointer because ReAllocHGlobal may move the block,
        // which would leave the old end pointing into freed memory.
        __onexitend_app_domain = __onexitbegin_app_domain + count + 1;
        return 0;
    }

    /// <summary>
    /// Runs the registered exit callbacks, last registered first; each runs once.
    /// </summary>
    internal static void _exit_callback()
    {
        while (__onexitend_app_domain > __onexitbegin_app_domain)
        {
            // The end moves back before the call, so each entry leaves the list before it runs and
            // a later drain does not repeat it.
            __onexitend_app_domain--;
            delegate*<void> function = *(delegate*<void>*)DecodePointer(__onexitend_app_domain);
            function();
        }
    }

    /// <summary>
    /// Runs the exit callbacks and frees the exit list.
    /// </summary>
    internal static void _app_exit_callback()
    {
        if (__onexitbegin_app_domain != null)
        {
            _exit_callback();
            Marshal.FreeHGlobal((IntPtr)DecodePointer(__onexitbegin_app_domain));
            // Null pointers and size 0 make the next _atexit_m set the list up again from scratch.
            __onexitbegin_app_domain = null;
            __onexitend_app_domain = null;
            __exit_list_size_app_domain = 0;
        }
    }

    /// <summary>
    /// Drains the callbacks but keeps the array allocated, unlike _app_exit_callback.
    /// </summary>
    internal static void _cexit()
    {
        _exit_callback();
    }

    internal static void ReleaseHardwareInstances()
    {
        if (CudaCheckInstance != null)
        {
            // The device-property vector sits 16 bytes into the 40-byte check object and is
            // cleared before the object itself is deleted.
            ClearDeviceProperties((Native.DevicePropertiesVector*)((byte*)CudaCheckInstance + 16));
            delete(CudaCheckInstance, 40uL);
            CudaCheckInstance = null;
        }
        if (GpuInfoInstance != null)
        {
            GpuInfo* gpuInfo = GpuInfoInstance;
            // The GpuInfo contents go through ReleaseGpuInfo before its 1048-byte block is
            // deleted.
            ReleaseGpuInfo(gpuInfo);
            delete(gpuInfo, 1048uL);
        }
    }
    #endregion Exit list

    #region Module start
    /// <summary>
    /// Runs when the runtime loads the module. The stack LanguageSupport carries the error-message
    /// context for InitializeModule and is cleared in finally, even if start-up throws.
    /// </summary>
    [ModuleInitializer]
    internal static void StartModule()
    {
        LanguageSupport languageSupport;
        CreateErrorMessageContext(&languageSupport);
        try
        {
            InitializeModule(&languageSupport);
        }
        finally
        {
            ClearErrorMessageContext(&languageSupport);
        }
    }

    /// <summary>
    /// True while the exit list has not been allocated.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsExitListUnallocated()
    {
        return __onexitbegin_app_domain == null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPerProcessStartPending()
    {
        return CurrentDomainInitializedPerProcess == Progress.NotStarted;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeStartPending()
    {
        return CurrentDomainInitializedNative == Progress.NotStarted;
    }

    internal static void MarkDefaultDomainInitialized()
    {
        CurrentDomainInitializedVtables = Progress.Started;
        CurrentDomainIsDefaultDomain = true;
        CurrentDomainInitializedVtables = Progress.Finished;
    }

    internal static void RunModuleStart(LanguageSupport* a)
    {
        InitializeDefaultAppDomain(a);
        if (NeedsInitialization())
        {
            // Each stage first sets its own failure text in the context, so the text in place when
            // a step fails names that stage.
            SetErrorMessage((ErrorMessageHandle*)a, "The C++ module failed to load during native initialization.\n");
            CurrentDomainInitializedNative = Progress.Started;
            // The native start-up state moves to initializing and then to initialized around
            // RegisterExitHandler.
            __scrt_current_native_startup_state = __scrt_native_startup_state.initializing;
            RegisterExitHandler();
            __scrt_current_native_startup_state = __scrt_native_startup_state.initialized;
            CurrentDomainInitializedNative = Progress.Finished;
            DefaultDomainInitializedNative = true;
            DefaultDomainInitializedNativeFromCCTOR = true;

            SetErrorMessage((ErrorMessageHandle*)a, "The C++ module failed to load during appdomain initialization.\n");
            CurrentDomainInitializedPerProcess = Progress.Started;
            CurrentDomainInitializedPerAppDomain = Progress.Started;
            // This is the same exit-list setup that _atexit_m does on demand, done here so later
            // registrations find the list in place.
            _initatexit_app_domain();
            CurrentDomainInitializedPerAppDomain = Progress.Finished;
            CurrentDomainInitializedPerProcess = Progress.Finished;
            DefaultDomainInitializedPerProcess = true;
        }
        // Runs whether or not NeedsInitialization held, so unload events are registered on every
        // start; the entered flags are set only after all stages.
        RegisterUnloadEvents(a);
        CurrentDomainInitialized = 1;
        DefaultDomainEntered = true;
    }

    /// <summary>
    /// The last user is gone: the module returns to its state before the start.
    /// </summary>
    internal static void ResetModuleStartState()
    {
        ResetEntered();
        ResetExited();
        ResetFlag();
        ResetFirstProgress();
        ResetSecondProgress();
        ResetThirdProgress();
        ResetFourthProgress();
        // After the helper resets, the default-domain flags and the native start-up state are
        // cleared, so a later start begins from the unstarted values.
        DefaultDomainInitializedPerProcess = false;
        DefaultDomainInitializedNative = false;
        DefaultDomainInitializedNativeFromCCTOR = false;
        DefaultDomainEntered = false;
        __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
    }
    #endregion Module start
}
