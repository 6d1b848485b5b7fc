/*
 * Startup and shutdown bookkeeping for the C++ module. A message context holds a GCHandle in the
 * first eight bytes of a caller-owned buffer. InitializeModule raises AllDomainsCount and then
 * runs RunModuleStart, and on failure it undoes the count and throws ModuleLoadException with the
 * latest stage message. On shutdown, ProcessExitHandler, registered by RegisterUnloadEvents, runs
 * the app exit callback once per domain and resets the module start state when the last domain
 * leaves.
 */
using CrtImplementationDetails;
using Exception = System.Exception;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        // The list is allocated only when none exists, so repeated calls keep the existing list
        // and its entries.
        if (IsExitListUnallocated())
        {
            System.IntPtr ptr = Marshal.AllocHGlobal(256);
            // Begin and end are set to the same encoded pointer, which marks the new list as
            // empty.
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(ptr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        // The result is 1 whether or not an allocation happened.
        return 1;
    }


    #region Helpers


    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadExceptionHandlerException(
                ModuleLoadException.Nested,
                innerException,
                nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new ModuleLoadException(errorMessage, innerException);
    }

    internal static void AddUserCallback(EventHandler handler)
    {
        ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {

        return __scrt_native_dllmain_reason > 1u;
    }

    [SecuritySafeCritical]
    internal static unsafe int DoNothing(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {

        // && binds tighter than ||, so this is true when per-process start is pending and not
        // done, or when native start is pending, not done and still in the uninitialized state.
        return IsPerProcessStartPending() && !DefaultDomainInitializedPerProcess
            || IsNativeStartPending() && !DefaultDomainInitializedNative && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsUnloading()
    {

        return DefaultDomainEntered;

    }

    /// <summary>
    /// These reset helpers each clear one flag or progress value and leave AllDomainsCount
    /// unchanged.
    /// </summary>
    internal static void ResetEntered()
    {
        CurrentDomainInitialized = 0;
    }

    internal static void ResetExited()
    {
        CurrentDomainUninitialized = 0;
    }

    internal static void ResetFlag()
    {
        CurrentDomainIsDefaultDomain = false;
    }

    internal static void ResetFirstProgress()
    {
        CurrentDomainInitializedPerAppDomain = Progress.NotStarted;
    }

    internal static void ResetSecondProgress()
    {
        CurrentDomainInitializedNative = Progress.NotStarted;
    }

    internal static void ResetThirdProgress()
    {
        CurrentDomainInitializedVtables = Progress.NotStarted;
    }

    internal static void ResetFourthProgress()
    {
        CurrentDomainInitializedPerProcess = Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* msg)
    {

        // The message is set before MarkDefaultDomainInitialized runs, so a failure there reports this stage.
        SetErrorMessage((ErrorMessageHandle*)msg, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        MarkDefaultDomainInitialized();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(LanguageSupport* msg)
    {
        // The message is set before registration, so a failure inside AddUserCallback reports this
        // stage.
        SetErrorMessage((ErrorMessageHandle*)msg, "The C++ module failed to load during registration for the unload events.\n");
        AddUserCallback(new EventHandler(ProcessExitHandler));
    }

    [SecurityCritical]
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }

    [SecurityCritical]
    internal static unsafe int OnDomainExit(void* cookie)
    {

        // _exit_callback runs first, and DefaultDomainInitializedNative is cleared on every call,
        // whether or not the _cexit branch runs.
        _exit_callback();
        DefaultDomainInitializedPerProcess = false;
        if (DefaultDomainInitializedNativeFromCCTOR)
        {
            // _cexit runs only while DefaultDomainInitializedNativeFromCCTOR is set, and DefaultDomainInitializedNativeFromCCTOR is then cleared, so a repeat call skips
            // it.
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            DefaultDomainInitializedNativeFromCCTOR = false;
        }
        DefaultDomainInitializedNative = false;
        return 0;
    }

    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void ProcessExitHandler(object A_0, EventArgs A_1)
    {
        // CurrentDomainInitialized must be non-zero, and the Exchange lets only the first caller
        // through. A second call sees Exchange return 1 and skips the decrement, so the count
        // drops once per domain.
        if (CurrentDomainInitialized != 0 && Interlocked.Exchange(ref CurrentDomainUninitialized, 1) == 0)
        {
            // The counter is read before the app exit callback, but ResetModuleStartState runs after it, and only
            // for the last user.
            bool b = Interlocked.Decrement(ref AllDomainsCount) == 0;
            InvokeAppExitCallback();
            if (b)
            {
                ResetModuleStartState();
            }
        }
    }

    #endregion

    #region Exception processing

    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void CleanupOnFailure(LanguageSupport* a, Exception innerException)
    {
        try
        {
            // This mirrors ProcessExitHandler: it decrements, runs the app exit callback, and
            // calls ResetModuleStartState on reaching zero.
            bool flag = Interlocked.Decrement(ref AllDomainsCount) == 0;
            InvokeAppExitCallback();
            if (flag)
            {
                ResetModuleStartState();
            }
        }
        catch (Exception nestedException)
        {
            // The load failure and the cleanup failure are both passed on, so neither exception is
            // lost.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
        catch
        {
            // A thrown object that is not an Exception has no instance to pass on, so null stands
            // for the nested error.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    [SecurityCritical]
    internal static unsafe LanguageSupport* CreateErrorMessageContext(LanguageSupport* msg)
    {
        // The handle starts with a null target, and SetErrorMessage, ReadErrorMessage and
        // ClearErrorMessage all read this eight-byte slot, so this call must come first.
        AllocateErrorMessage((ErrorMessageHandle*)msg);
        return msg;
    }

    [SecurityCritical]
    internal static unsafe void ClearErrorMessageContext(LanguageSupport* msg)
    {
        ClearErrorMessage((ErrorMessageHandle*)msg);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void InitializeModule(LanguageSupport* a)
    {
        // The flag records whether AllDomainsCount was incremented, so the catch blocks undo the
        // count only when it was. If SetErrorMessage throws, the flag is still false and no
        // decrement happens.
        bool flag = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // This generic message stays in place unless RunModuleStart sets a more specific one before it
            // fails.
            SetErrorMessage((ErrorMessageHandle*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // Doing the increment and the flag assignment inside a finally of an empty try
                // keeps a thread abort from landing between them.
                Interlocked.Increment(ref AllDomainsCount);
                flag = true;
            }

            RunModuleStart(a);
        }
        catch (Exception ex)
        {
            if (flag)
            {
                CleanupOnFailure(a, ex);
            }

            // The message is read after cleanup, so it shows whichever stage text was set last
            // before the failure.
            ThrowModuleLoadException(
                ReadErrorMessage((ErrorMessageHandle*)a),
                ex);
        }
        catch
        {
            if (flag)
            {
                CleanupOnFailure(a, null);
            }

            ThrowModuleLoadException(
                ReadErrorMessage((ErrorMessageHandle*)a),
                null);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string ReadErrorMessage(ErrorMessageHandle* a)
    {
        // After ClearErrorMessage the slot holds zero, and GCHandle.FromIntPtr throws on a zero
        // handle, so reading is only valid between allocate and clear.
        IntPtr target = new IntPtr(*(long*)a);
        GCHandle gCHandle = GCHandle.FromIntPtr(target);
        return (string)gCHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ErrorMessageHandle* SetErrorMessage(ErrorMessageHandle* a, string t)
    {
        IntPtr target = new IntPtr(*(long*)a);
        GCHandle gCHandle = GCHandle.FromIntPtr(target);
        gCHandle.Target = t;
        return a;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void ClearErrorMessage(ErrorMessageHandle* a)
    {
        IntPtr target = new IntPtr(*(long*)a);
        GCHandle gCHandle = GCHandle.FromIntPtr(target);
        // The slot is zeroed after the free so that the freed handle value is not left in the
        // buffer.
        gCHandle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ErrorMessageHandle* AllocateErrorMessage(ErrorMessageHandle* a)
    {
        IntPtr target = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = target.ToInt64();
        return a;
    }

    #endregion

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        // The int count is widened to ulong and passed to the overload that takes a ulong count.
        __ehvec_ctor(ptr, size, (ulong)count, constructor, destructor);
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }


    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> __GetMethodPointer(delegate*<void*> methodToken)
    {
        // The pointer value is narrowed to an int metadata token, resolved in this module, and
        // returned as its entry address.
        IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
