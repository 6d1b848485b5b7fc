/*
 * Exposes native rendering, transaction, render-target, CUDA and GPU queries to managed callers as
 * static Module1 helpers over raw pointers. Most helpers forward their arguments unchanged to a
 * native routine or to the static Api object. The handle helpers treat each handle as a slot whose
 * first pointer-sized field holds one interface pointer, which they read, write, swap or test for
 * null. Native objects are made by allocating a fixed-size block with @new, running a construct
 * routine, and freeing the block if construction throws; the delete helpers for the distiller,
 * transaction API and render-target buffer free the same byte count they allocated.
 * CudaCheckInstance and GpuInfoInstance are shared, lazily built instances that the CudaCheck_*
 * and GpuInfo_* wrappers reach through their getters, and ReleaseGpuInfo clears the GPU one so a
 * later call rebuilds it.
 */
using System.Runtime.InteropServices;
using Daldarix.Common.Interfaces.Iray;
using mi;
using mi.Core;
using mi.Maths;
using mi.neuraylib;

internal unsafe partial class Module1
{
    #region Cluster Manager
    /// <summary>
    /// Writes ptr into the handle's first pointer-sized field and returns the same handle so calls
    /// can be chained. The pointer the handle held before is overwritten, and no call is made on
    /// it.
    /// </summary>
    internal static ClusterConnectionHandle* AssignClusterConnection(ClusterConnectionHandle* handle, ICluster_manager_connection* ptr)
    {
        *(ICluster_manager_connection**)handle = ptr;
        return handle;
    }

    /// <summary>
    /// Exchanges the configuration pointers held by the two handles through a temporary. Passing
    /// the same handle twice leaves it unchanged, because it reads, rewrites and restores the same
    /// field.
    /// </summary>
    internal static void SwapClusterConfigurations(ClusterConfigurationHandle* handle, ClusterConfigurationHandle* other)
    {
        // The pointer in handle is saved before it is overwritten on the next line. Without this
        // step both handles would end up holding the pointer that other had.
        ICluster_manager_configuration* ptr = *(ICluster_manager_configuration**)handle;
        *(ICluster_manager_configuration**)handle = *(ICluster_manager_configuration**)other;
        *(ICluster_manager_configuration**)other = ptr;
    }

    /// <summary>
    /// Same write-and-return pattern as AssignClusterConnection, here for a configuration handle;
    /// the old pointer is simply replaced.
    /// </summary>
    internal static ClusterConfigurationHandle* AssignClusterConfiguration(ClusterConfigurationHandle* handle, ICluster_manager_configuration* ptr)
    {
        *(ICluster_manager_configuration**)handle = ptr;
        return handle;
    }
    #endregion Cluster Manager

    /// <summary>
    /// Stores the logger pointer in the handle's first field and returns the handle. No method is
    /// called on either the old or the new pointer here.
    /// </summary>
    internal static LoggerHandle* AssignLogger(LoggerHandle* handle, ILogger* ptr)
    {
        *(ILogger**)handle = ptr;
        return handle;
    }

    /// <summary>
    /// MarshalAs U1 makes the bool cross the native boundary as a single byte, where zero is false
    /// and any other value is true. The same attribute marks every bool parameter and bool return
    /// in this class.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CStringEquals(Native.KeyPointer* _Left, sbyte* _Right)
    {
        // EqualKey does the comparison itself. This wrapper only passes the key pointer and the
        // zero-terminated string through and returns the result as a one-byte bool.
        return EqualKey(_Left, _Right);
    }

    internal static ulong MinUInt64(ulong _Left, ulong _Right)
    {
        // When the two values are equal, _Right is returned, which is the same number. For
        // example, _Left 7 and _Right 3 give 3 because 7 >= 3, while _Left 2 and _Right 5 give 2.
        return (_Left >= _Right) ? _Right : _Left;
    }

    internal static Native.KeyPointer* PassThroughString(Native.KeyPointer* _Val)
    {
        // The same pointer comes back. Nothing is read from or written to the key here.
        return _Val;
    }

    internal static void NoOpStringAssign(Native.fa* _Left, Native.fa* _Right)
    {
    }

    internal static string ToManagedString(sbyte* sz)
    {
        // Reads bytes from sz up to the first zero byte and builds a managed string from them, so
        // sz must point to a zero-terminated buffer.
        return new string(sz);
    }

    #region Cuda Check
    internal static CudaCheck* GetCudaCheckInstance()
    {
        // The instance is created lazily on first use and cached in CudaCheckInstance, so every CudaCheck_*
        // wrapper shares one object. If ConstructCudaCheck throws, CudaCheckInstance stays null, so the next call tries again.
        if (CudaCheckInstance == null)
        {
            // If @new returns null, ConstructCudaCheck is skipped and null is cached.
            // CudaCheckInstance is then still null, so the next call tries the allocation again.
            CudaCheck* ptr = (CudaCheck*)@new(40uL);
            CudaCheck* result;
            try
            {
                // If ConstructCudaCheck throws, the 40-byte block is freed and the exception is rethrown, so a
                // failed construction leaks nothing and CudaCheckInstance is left untouched.
                result = ((ptr == null) ? null : ConstructCudaCheck(ptr));
            }
            catch
            {
                delete(ptr, 40uL);
                throw;
            }

            // The instance is cached only after construction has returned. A throw from
            // ConstructCudaCheck therefore never leaves a half-built object visible to the other
            // wrappers.
            CudaCheckInstance = result;
        }

        return CudaCheckInstance;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ReadCudaValidFlag(CudaCheck* cudaCheck)
    {
        // Only the first byte of the CudaCheck block is read, and any nonzero value counts as
        // valid.
        return *(byte*)cudaCheck != 0;
    }

    /// <summary>
    /// Sets the stored rendering configuration pointer to null and returns the handle for chaining.
    /// No call is made on the pointer that was there before.
    /// </summary>
    internal static RenderingConfigurationHandle* ClearRenderingConfigurationPointer(RenderingConfigurationHandle* handle)
    {
        *(IRendering_configuration**)handle = null;
        return handle;
    }

    internal static INeuray* ReadNeurayPointer(NeurayHandle* handle)
    {
        // Returns whatever pointer the handle's first field holds, which may be null.
        // HasNeurayPointer tests the same field.
        return *(INeuray**)handle;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasNeurayPointer(NeurayHandle* handle)
    {
        return *(INeuray**)handle != null;
    }

    internal static CudaDeviceProperties* GetDevicePropertiesAt(Native.DevicePropertiesVector* slot, ulong _Pos)
    {
        // _Pos counts elements, not bytes. The begin pointer read from the vector's first field is
        // advanced by _Pos times the size of CudaDeviceProperties, so position 2 lands two whole
        // elements past the start.
        return *(CudaDeviceProperties**)slot + _Pos;
    }

    internal static void PushDeviceProperties(Native.DevicePropertiesVector* slot, CudaDeviceProperties* _Val)
    {
        // Appending the element is left to PushBackDeviceProperties, which receives the vector
        // slot and _Val unchanged.
        PushBackDeviceProperties(slot, _Val);
    }

    internal static void ClearDeviceProperties(Native.DevicePropertiesVector* slot)
    {
        // Releasing the vector's storage is left entirely to FreeDevicePropertiesVector.
        FreeDevicePropertiesVector(slot);
    }

    /// <summary>
    /// Uses the same temporary-based exchange as SwapClusterConfigurations, here for rendering
    /// configuration pointers.
    /// </summary>
    internal static void SwapRenderingConfigurations(RenderingConfigurationHandle* handle, RenderingConfigurationHandle* other)
    {
        IRendering_configuration* ptr = *(IRendering_configuration**)handle;
        *(IRendering_configuration**)handle = *(IRendering_configuration**)other;
        *(IRendering_configuration**)other = ptr;
    }

    internal static Native.DevicePropertiesAllocator* ToDevicePropertiesIterator(Native.DevicePropertiesVector* slot)
    {
        // The vector's own address is reinterpreted as its allocator, so the slot pointer and the
        // allocator pointer are the same address. ToDevicePropertiesAllocator and the range-copy
        // helpers rely on the same cast.
        return (Native.DevicePropertiesAllocator*)slot;
    }

    internal static void NoOpEraseDevicePropertyRange(Native.DevicePropertiesVector* slot, CudaDeviceProperties* _First, CudaDeviceProperties* _Last)
    {
    }

    internal static Native.DevicePropertiesAllocator* ToAllocatorBase(Native.DevicePropertiesAllocatorPair* allocator)
    {
        // Reinterprets the pair pointer as its allocator part, which by this cast starts at the
        // pair's own address.
        return (Native.DevicePropertiesAllocator*)allocator;
    }

    internal static CudaDeviceProperties* PassThroughDeviceProperties(CudaDeviceProperties* _Arg)
    {
        return _Arg;
    }

    internal static CudaDeviceProperties* PassThroughDevicePointer(CudaDeviceProperties* _Ptr)
    {
        return _Ptr;
    }

    internal static void ConstructDeviceProperties(Native.DevicePropertiesAllocator* allocator, CudaDeviceProperties* _Ptr, CudaDeviceProperties* _Val)
    {
        // The allocator argument is not used. The element at _Ptr is built from _Val by
        // CopyConstructDeviceProperties.
        CopyConstructDeviceProperties(_Ptr, _Val);
    }

    internal static void CopyDevicePropertiesRange(Native.DevicePropertiesVector* slot, CudaDeviceProperties* _First, CudaDeviceProperties* _Last, CudaDeviceProperties* _Dest)
    {
        // Copies elements from the range into _Dest through CopyConstructDevicePropertiesRange, which uses the slot as its
        // allocator.
        CopyConstructDevicePropertiesRange(_First, _Last, _Dest, (Native.DevicePropertiesAllocator*)slot);
    }

    internal static CudaDeviceProperties* CopyDevicePropertiesRangeTo(Native.DevicePropertiesVector* slot, CudaDeviceProperties* _First, CudaDeviceProperties* _Last, CudaDeviceProperties* _Dest)
    {
        // Does the same copy as CopyDevicePropertiesRange, but returns the pointer that
        // CopyConstructDevicePropertiesRange hands back.
        return CopyConstructDevicePropertiesRange(_First, _Last, _Dest, (Native.DevicePropertiesAllocator*)slot);
    }

    /// <summary>
    /// Reports the same element limit that AllocateDeviceProperties and
    /// ComputeDevicePropertiesBytes check against. The slot is never read.
    /// </summary>
    internal static ulong MaxDevicePropertiesCount(Native.DevicePropertiesVector* slot)
    {
        // Multiplying this limit by 40 gives 18446744073709551600, which still fits in a ulong, so
        // a count exactly at the limit does not wrap.
        return 461168601842738790uL;
    }

    internal static CudaDeviceProperties* AllocateDeviceProperties(Native.DevicePropertiesAllocator* allocator, ulong _Count)
    {
        // The cap keeps _Count * 40 from wrapping past ulong; above it, _Throw_bad_array_new_length is called before any
        // multiply happens.
        if (_Count > 461168601842738790uL)
        {
            _Throw_bad_array_new_length();
        }

        // Uses 40 bytes per element, the same factor as ComputeDevicePropertiesBytes. For example,
        // 3 elements give 120 bytes, which is below 4096 and so goes through plain new.
        ulong byteCount = _Count * 40;
        // Requests of 4096 bytes or more go through AllocateLargeBlock, smaller ones through plain new, and a
        // zero-byte request yields null with no allocation. For example, 100 elements are 4000
        // bytes and use new, while 103 elements are 4120 bytes and use AllocateLargeBlock.
        void* ptr;
        if (byteCount >= 4096)
        {
            ptr = AllocateLargeBlock(byteCount);
        }
        else
        {
            ptr = ((byteCount == 0L) ? null : @new(byteCount));
        }

        return (CudaDeviceProperties*)ptr;
    }

    internal static Native.DevicePropertiesAllocator* PassThroughAllocator(Native.DevicePropertiesAllocator* allocator)
    {
        return allocator;
    }

    internal static Native.DevicePropertiesAllocator* ToDevicePropertiesAllocator(Native.DevicePropertiesVector* slot)
    {
        return (Native.DevicePropertiesAllocator*)slot;
    }

    /// <summary>
    /// The move uses the same CopyConstructDevicePropertiesRange copy as the copy helpers, and the tag argument is ignored.
    /// </summary>
    internal static void MoveDevicePropertiesRange(Native.DevicePropertiesVector* slot, CudaDeviceProperties* _First, CudaDeviceProperties* _Last, CudaDeviceProperties* _Dest, Native.DevicePropertiesMoveTag tag)
    {
        CopyConstructDevicePropertiesRange(_First, _Last, _Dest, (Native.DevicePropertiesAllocator*)slot);
    }

    internal static ulong MaxAllocatorSize(Native.DevicePropertiesAllocator* allocator)
    {
        // Returns the same limit as MaxDevicePropertiesCount, and the allocator argument is not
        // read.
        return 461168601842738790uL;
    }

    internal static Native.DevicePropertiesAllocator* ToAllocatorCast(Native.DevicePropertiesAllocatorPair* allocator)
    {
        return (Native.DevicePropertiesAllocator*)allocator;
    }

    internal static CudaDeviceProperties* DereferenceDevicePropertiesIterator(CudaDeviceProperties** _It)
    {
        // Reads the element pointer that the iterator slot currently holds, without moving the
        // iterator.
        return *_It;
    }

    internal static ulong ComputeDevicePropertiesBytes(ulong _Count)
    {
        // Applies the same guard as AllocateDeviceProperties but only computes the size, with no
        // allocation. For example, 10 elements give 400 bytes.
        if (_Count > 461168601842738790uL)
        {
            _Throw_bad_array_new_length();
        }

        return _Count * 40;
    }

    internal static CudaDeviceProperties* ForwardDeviceProperties(CudaDeviceProperties* _Arg)
    {
        return _Arg;
    }

    internal static CudaDeviceProperties* ForwardDevicePropertiesPointer(CudaDeviceProperties* _Arg)
    {
        return _Arg;
    }
    #endregion Cuda Check

    internal static uint RotateRight32(uint x, uint y)
    {
        // Rotates x right by y bits. C# keeps only the low five bits of a uint shift count, so y =
        // 0 returns x itself rather than shifting by 32, and y = 33 behaves like y = 1. For
        // example, x = 0x00000001 with y = 1 gives 0x80000000.
        return x << 32 - (int)y | x >> (int)y;
    }

    internal static uint ByteSwap32(uint x)
    {
        // Reverses the byte order of x. Tracing 0x11223344: (0x3300 | 0x33440000) << 8 keeps
        // 0x44330000, and (0x220000 | 0x1122) >> 8 gives 0x2211, so the result is 0x44332211.
        return (x & 65280u | x << 16) << 8 | (x & 16711680u | x >> 16) >> 8;
    }

    internal static MDLDistillerData* CreateMDLDistiller()
    {
        // If ConstructMDLDistillerData throws, the 136-byte block is freed and the exception rethrown.
        // DeleteMDLDistiller frees the same size.
        MDLDistillerData* ptr = (MDLDistillerData*)@new(136uL);
        MDLDistillerData* result;
        try
        {
            // A null block from @new skips ConstructMDLDistillerData and returns null, so callers
            // must check the result.
            result = ((ptr == null) ? null : ConstructMDLDistillerData(ptr));
        }
        catch
        {
            delete(ptr, 136uL);
            throw;
        }

        return result;
    }

    internal static AttributeSet* CreateAttributeSet(int count)
    {
        // If ConstructAttributeSet throws, the 24-byte block is freed before the exception is rethrown.
        AttributeSet* ptr = (AttributeSet*)@new(24uL);
        AttributeSet* result;
        try
        {
            // count is passed straight to ConstructAttributeSet. A null block skips construction,
            // and the method returns null.
            result = ((ptr == null) ? null : ConstructAttributeSet(ptr, count));
        }
        catch
        {
            delete(ptr, 24uL);
            throw;
        }

        return result;
    }

    internal static void AttributeSet_AddAttribute(AttributeSet* attributeSet, sbyte* name, eAttributeType type, void* value)
    {
        // The name is duplicated with _strdup, so the attribute set holds its own copy and the
        // caller keeps ownership of name. The value is passed on through CopyAttributeValue together with its
        // type.
        AppendAttributeEntry(attributeSet, _strdup(name), type, CopyAttributeValue(type, value));
    }

    internal static void DeleteAttributeSet(AttributeSet* attributeSet)
    {
        // A null set is ignored. DestroyAttributeSet is called with flag 1, following the same pattern as the
        // Destroy* helpers where bit 0 also frees the memory.
        if (attributeSet != null)
        {
            DestroyAttributeSet(attributeSet, 1u);
        }
    }

    internal static void DeleteMDLDistiller(MDLDistillerData* mdlDistillerData)
    {
        // Frees the block with the same 136-byte size that CreateMDLDistiller allocated.
        delete(mdlDistillerData, 136uL);
    }

    internal static TransactionApi* Api_CreateTransaction()
    {
        // Like the other Api_* wrappers below, this forwards directly to the static Api object,
        // adds no checks of its own and returns the pointer unchanged.
        return Api.CreateTransaction();
    }

    internal static void Api_InitializeNeuray()
    {
        Api.InitializeNeuray();
    }

    internal static void Api_AddShaderPath(sbyte* shaderSearchPath)
    {
        Api.AddShaderPath(shaderSearchPath);
    }

    internal static void Api_AddResourcePath(sbyte* resourceSearchPath)
    {
        Api.AddResourcePath(resourceSearchPath);
    }

    internal static void Api_Start([MarshalAs(UnmanagedType.U1)] bool blocking)
    {
        // The blocking flag goes to Api.Start as given. This wrapper itself does not wait.
        Api.Start(blocking);
    }

    internal static void Api_LoadShaders()
    {
        Api.LoadShaders();
    }

    internal static void Api_Shutdown()
    {
        Api.Shutdown();
    }

    internal static void Api_SetAllowLeaks([MarshalAs(UnmanagedType.U1)] bool allowLeaks)
    {
        // Unlike its neighbours, this wrapper does not call into Api. It stores the flag in the
        // class's static AllowLeaks field, where any code that reads that field later sees it.
        AllowLeaks = allowLeaks;
    }

    internal static void Api_ChangeRenderDevice([MarshalAs(UnmanagedType.U1)] bool enableGpu, [MarshalAs(UnmanagedType.U1)] bool enableCpu)
    {
        // Both device flags travel in one call, so a caller changing one must also supply the
        // value it wants for the other.
        Api.ChangeRenderDevice(enableGpu, enableCpu);
    }

    internal static IClusterManager Api_GetClusterManager()
    {
        return Api.GetClusterManager();
    }

    internal static IMdlImporter Api_GetMdlImporter()
    {
        return Api.GetMdlImporter();
    }

    internal static int Api_GetPhysicalMemory()
    {
        return Api.GetPhysicalMemory();
    }

    internal static int Api_GetCpuProcessourCount()
    {
        return Api.GetCpuProcessourCount();
    }

    internal static int Api_GetNumberOfGpus()
    {
        return Api.GetNumberOfGpus();
    }

    internal static void Api_SetCpuLoad(float limit)
    {
        // The limit is handed over exactly as given, and no range check is made in this wrapper.
        Api.SetCpuLoad(limit);
    }

    internal static float Api_GetCpuLoad()
    {
        return Api.GetCpuLoad();
    }

    internal static void Api_EnableCpu(sbyte* renderer, [MarshalAs(UnmanagedType.U1)] bool enable)
    {
        // renderer is a zero-terminated name passed unchanged to Api, the same way as in
        // IsCpuEnabled, EnableGpu and IsGpuEnabled.
        Api.EnableCpu(renderer, enable);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Api_IsCpuEnabled(sbyte* renderer)
    {
        return Api.IsCpuEnabled(renderer);
    }

    internal static uint Api_GetHighestGpuId()
    {
        return Api.GetHighestGpuId();
    }

    internal static void Api_EnableGpu(uint index, sbyte* renderer, [MarshalAs(UnmanagedType.U1)] bool enable)
    {
        // index selects the GPU for this and the per-GPU wrappers below. It is not compared
        // against GetHighestGpuId here.
        Api.EnableGpu(index, renderer, enable);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool Api_IsGpuEnabled(uint index, sbyte* renderer)
    {
        return Api.IsGpuEnabled(index, renderer);
    }

    internal static void Api_GetGpuName(uint index, sbyte** name)
    {
        // name is a pointer to a string pointer and is handed to Api.GetGpuName unchanged.
        Api.GetGpuName(index, name);
    }

    internal static int Api_GetGpuProcessourCount(uint index)
    {
        return Api.GetGpuProcessourCount(index);
    }

    internal static long Api_GetGpuMemorySize(uint index)
    {
        // The memory size comes back as a long, unlike the int counts returned by the other
        // per-GPU queries.
        return Api.GetGpuMemorySize(index);
    }

    internal static int Api_GetGpuCudaDeviceId(uint index)
    {
        return Api.GetGpuCudaDeviceId(index);
    }

    internal static int Api_GetGpuCudaComputeCapabilityMajor(uint index)
    {
        return Api.GetGpuCudaComputeCapabilityMajor(index);
    }

    internal static int Api_GetGpuCudaComputeCapabilityMinor(uint index)
    {
        return Api.GetGpuCudaComputeCapabilityMinor(index);
    }

    #region Transaction API
    internal static TransactionApi* TransactionApi_Construct(ITransaction* transaction, IImport_api* importApi, INeuray* neuray, IMdl_factory* mdlFactory)
    {
        // Allocates the 40-byte TransactionApi block and builds it from the transaction, import
        // API, neuray and MDL factory pointers. A null block skips construction and yields null,
        // and a throw frees the block before it is rethrown.
        TransactionApi* ptr = (TransactionApi*)@new(40uL);
        TransactionApi* result;
        try
        {
            result = ((ptr == null) ? null : ConstructTransactionApi(ptr, transaction, importApi, neuray, mdlFactory));
        }
        catch
        {
            delete(ptr, 40uL);
            throw;
        }

        return result;
    }

    internal static void TransactionApi_Destructor(TransactionApi* transactionApi)
    {
        // Null is ignored. Otherwise ReleaseTransactionApi runs before the 40-byte block is freed,
        // so the object's contents are torn down while its memory is still valid.
        if (transactionApi != null)
        {
            ReleaseTransactionApi(transactionApi);
            delete(transactionApi, 40uL);
        }
    }

    internal static void* DestroyTransactionApi(TransactionApi* transactionApi, uint flags)
    {
        ReleaseTransactionApi(transactionApi);
        // Bit 0 of flags decides whether the 40-byte block is freed after ReleaseTransactionApi runs. Without that
        // bit only the contents are torn down, and the pointer is returned either way.
        if ((flags & 1) != 0)
        {
            delete(transactionApi, 40uL);
        }

        // The pointer is returned whether or not it was freed. When bit 0 was set, the returned
        // pointer no longer refers to live memory.
        return transactionApi;
    }

    internal static void TransactionApi_Commit(TransactionApi* transactionApi)
    {
        CommitTransaction(transactionApi);
    }

    internal static void TransactionApi_Cancel(TransactionApi* transactionApi)
    {
        // Cancelling is done by AbortTransaction on the same TransactionApi.
        AbortTransaction(transactionApi);
    }

    internal static void TransactionApi_Delete(TransactionApi* transactionApi, sbyte* objectName)
    {
        // objectName names the scene element that RemoveSceneElement removes.
        RemoveSceneElement(transactionApi, objectName);
    }

    internal static void TransactionApi_SetBackplateFunction(TransactionApi* transactionApi, sbyte* cameraName, sbyte* environmentShader)
    {
        SetBackplateFunction(transactionApi, cameraName, environmentShader);
    }

    internal static void TransactionApi_SetBackplateColor(TransactionApi* transactionApi, sbyte* cameraName, float r, float g, float b, float a)
    {
        // The four colour components travel as separate floats in the order r, g, b, a.
        SetBackplateColor(transactionApi, cameraName, r, g, b, a);
    }

    internal static void TransactionApi_CreateLightProfile(TransactionApi* transactionApi, sbyte* lightProfileName, sbyte* lightShaderName, sbyte* profileFilepath)
    {
        CreateLightProfile(transactionApi, lightProfileName, lightShaderName, profileFilepath);
    }

    internal static void TransactionApi_DeclareProjector(TransactionApi* transactionApi, sbyte* projectorName, sbyte* instanceName, sbyte* coordinateTransformShaderName)
    {
        DeclareProjector(transactionApi, projectorName, instanceName, coordinateTransformShaderName);
    }

    internal static void TransactionApi_SetCameraShutterTime(TransactionApi* transactionApi, sbyte* optionsName, float minTime, float maxTime)
    {
        // The shutter interval is set on the element named optionsName, with minTime and maxTime
        // passed as given.
        SetShutterTimes(transactionApi, optionsName, minTime, maxTime);
    }

    internal static void TransactionApi_ModifyAttributes(TransactionApi* transactionApi, sbyte* objectName, AttributeSet* attributeSet)
    {
        // The attribute set, typically built with CreateAttributeSet and
        // AttributeSet_AddAttribute, is applied to the named object but not freed here, so
        // DeleteAttributeSet is still needed afterwards.
        ApplyAttributeSet(transactionApi, objectName, attributeSet);
    }

    internal static void TransactionApi_DeleteAttribute(TransactionApi* transactionApi, sbyte* attributeSet, sbyte* attribute)
    {
        // Despite its name, the attributeSet parameter here is a name string, not an AttributeSet
        // pointer.
        DestroyElementAttribute(transactionApi, attributeSet, attribute);
    }

    internal static void TransactionApi_CreateShaderConnection(TransactionApi* transactionApi, sbyte* functionName, sbyte* targetFunction, sbyte* parameterLinked, sbyte* resultParameter)
    {
        // The four names are forwarded in order to ConnectShaderArgument. RemoveShaderConnection
        // addresses the same target function and linked parameter.
        ConnectShaderArgument(transactionApi, functionName, targetFunction, parameterLinked, resultParameter);
    }

    internal static void TransactionApi_RemoveShaderConnection(TransactionApi* transactionApi, sbyte* targetFunction, sbyte* parameterLinked)
    {
        ResetShaderArgument(transactionApi, targetFunction, parameterLinked);
    }

    internal static void TransactionApi_ProcessMDLDistiller(TransactionApi* transactionApi, sbyte* materialName, int distillerTextureWidth, int distillerTextureHeight, MDLDistillerData* mdlDistiller)
    {
        // The distiller object from CreateMDLDistiller is passed in and is not freed here. The
        // texture width and height go to DistillAndBakeMaterial as given.
        DistillAndBakeMaterial(transactionApi, materialName, distillerTextureWidth, distillerTextureHeight, mdlDistiller);
    }

    internal static void TransactionApi_DeleteTriangleMesh(TransactionApi* transactionApi, sbyte* meshName)
    {
        RemoveTriangleMesh(transactionApi, meshName);
    }

    internal static void TransactionApi_ModifyTriangleMeshDisplacability(TransactionApi* transactionApi, sbyte* meshName, [MarshalAs(UnmanagedType.U1)] bool displacable)
    {
        SetMeshDisplacement(transactionApi, meshName, displacable);
    }

    internal static void TransactionApi_ModifyTriangleMeshApprox(TransactionApi* transactionApi, sbyte* meshName, float maxEdgeLength)
    {
        // maxEdgeLength is forwarded unchanged to SetMeshApproxMaxEdgeLength for the named mesh.
        SetMeshApproxMaxEdgeLength(transactionApi, meshName, maxEdgeLength);
    }

    internal static void TransactionApi_GroupInstanceInsert(TransactionApi* transactionApi, sbyte* groupName, sbyte* instanceName)
    {
        // Insert and delete both take a group name followed by an instance name, in the same
        // order.
        AttachInstanceToGroup(transactionApi, groupName, instanceName);
    }

    internal static void TransactionApi_GroupInstanceDelete(TransactionApi* transactionApi, sbyte* groupName, sbyte* instanceName)
    {
        DetachInstanceFromGroup(transactionApi, groupName, instanceName);
    }

    internal static void TransactionApi_Reshape(TransactionApi* transactionApi, sbyte* cameraName, int width, int height)
    {
        // Reshape passes the camera name and the new width and height to AddCameraToTransaction.
        AddCameraToTransaction(transactionApi, cameraName, width, height);
    }

    internal static void TransactionApi_ExportToMI(TransactionApi* transactionApi, sbyte* filename, sbyte* worldName, sbyte* cameraInstanceName, sbyte* optionsName)
    {
        // The file name and the world, camera instance and options names all go unchanged to
        // ExportScene.
        ExportScene(transactionApi, filename, worldName, cameraInstanceName, optionsName);
    }
    #endregion Transaction API

    #region Render Target

    internal static void RenderTarget_SetSize(RenderTarget* renderTarget, int width, int height)
    {
        // Every RenderTarget_* wrapper forwards to one native routine with the same arguments and
        // adds no checks.
        ResizeRenderTarget(renderTarget, width, height);
    }

    internal static int RenderTarget_GetWidth(RenderTarget* renderTarget)
    {
        return GetRenderTargetWidth(renderTarget);
    }

    internal static int RenderTarget_GetHeight(RenderTarget* renderTarget)
    {
        return GetRenderTargetHeight(renderTarget);
    }

    internal static int RenderTarget_GetDescaledWidth(RenderTarget* renderTarget)
    {
        // The descaled sizes come from their own getters. The divisor set by
        // RenderTarget_SetDescaling is read back through GetRenderTargetDescaling.
        return GetRenderTargetDescaledWidth(renderTarget);
    }

    internal static int RenderTarget_GetDescaledHeight(RenderTarget* renderTarget)
    {
        return GetRenderTargetDescaledHeight(renderTarget);
    }

    internal static void RenderTarget_SetDescaling(RenderTarget* renderTarget, int divisor)
    {
        SetRenderTargetDescaling(renderTarget, divisor);
    }

    internal static int RenderTarget_GetDescaling(RenderTarget* renderTarget)
    {
        return GetRenderTargetDescaling(renderTarget);
    }

    internal static void RenderTarget_SetStereo(RenderTarget* renderTarget, [MarshalAs(UnmanagedType.U1)] bool stereo)
    {
        SetRenderTargetStereo(renderTarget, stereo);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RenderTarget_GetStereo(RenderTarget* renderTarget)
    {
        return IsRenderTargetStereo(renderTarget);
    }

    internal static int RenderTarget_GetCanvasCount(RenderTarget* renderTarget)
    {
        return GetRenderTargetCanvasCount(renderTarget);
    }

    internal static void RenderTarget_SetActiveCanvasIndex(RenderTarget* renderTarget, int canvasIndex)
    {
        // This selects the active canvas. The per-canvas getters below still take their own
        // canvasIndex.
        SetRenderTargetActiveCanvas(renderTarget, canvasIndex);
    }

    internal static int RenderTarget_GetLayerCount(RenderTarget* renderTarget, int canvasIndex)
    {
        return GetRenderTargetLayerCount(renderTarget, canvasIndex);
    }

    internal static int RenderTarget_GetComponentsPerPixel(RenderTarget* renderTarget, int canvasIndex)
    {
        return GetRenderTargetComponentsPerPixel(renderTarget, canvasIndex);
    }

    internal static int RenderTarget_GetBytesPerComponent(RenderTarget* renderTarget, int canvasIndex)
    {
        return GetRenderTargetBytesPerComponent(renderTarget, canvasIndex);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RenderTarget_IsHdr(RenderTarget* renderTarget)
    {
        return IsRenderTargetHdr(renderTarget);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RenderTarget_GetToonEnabled(RenderTarget* renderTarget)
    {
        return IsRenderTargetToonEnabled(renderTarget);
    }

    internal static void RenderTarget_SetToonEnabled(RenderTarget* renderTarget, [MarshalAs(UnmanagedType.U1)] bool on)
    {
        SetRenderTargetToonEnabled(renderTarget, on);
    }

    internal static float RenderTarget_GetToonDetailLevel(RenderTarget* renderTarget)
    {
        return GetRenderTargetToonDetailLevel(renderTarget);
    }

    internal static void RenderTarget_SetToonDetailLevel(RenderTarget* renderTarget, float level)
    {
        SetRenderTargetToonDetailLevel(renderTarget, level);
    }

    internal static byte* RenderTarget_GetData(RenderTarget* renderTarget, int canvasIndex, int layerIndex)
    {
        // The pointer comes straight from GetRenderTargetLayerData, and this wrapper makes no copy
        // of the layer bytes.
        return GetRenderTargetLayerData(renderTarget, canvasIndex, layerIndex);
    }

    internal static void RenderTarget_DisposeTarget(RenderTarget* renderTarget)
    {
        // Disposal of the target is left entirely to DeleteRenderTarget.
        DeleteRenderTarget(renderTarget);
    }

    internal static RenderTargetBuffer* RenderTargetBuffer_Constructor()
    {
        // If ConstructRenderTargetBuffer throws, the 24-byte block is freed and the exception rethrown, so the constructor
        // either returns a built buffer or nothing.
        RenderTargetBuffer* ptr = (RenderTargetBuffer*)@new(24uL);
        RenderTargetBuffer* result;
        try
        {
            result = ((ptr == null) ? null : ConstructRenderTargetBuffer(ptr));
        }
        catch
        {
            delete(ptr, 24uL);
            throw;
        }

        return result;
    }

    internal static void RenderTargetBuffer_Destructor(RenderTargetBuffer* renderTargetBuffer)
    {
        // Null is accepted and ignored. Otherwise the 24-byte block is released after DisposeRenderTargetBuffer.
        if (renderTargetBuffer != null)
        {
            DisposeRenderTargetBuffer(renderTargetBuffer);
            delete(renderTargetBuffer, 24uL);
        }
    }

    internal static void* DestroyRenderTargetBuffer(RenderTargetBuffer* renderTargetBuffer, uint flags)
    {
        DisposeRenderTargetBuffer(renderTargetBuffer);
        // Same convention as DestroyTransactionApi: ReleaseTransactionApi/DisposeRenderTargetBuffer always runs, but memory is freed only
        // when bit 0 of flags is set.
        if ((flags & 1) != 0)
        {
            delete(renderTargetBuffer, 24uL);
        }

        return renderTargetBuffer;
    }

    internal static int RenderTargetBuffer_GetWidth(RenderTargetBuffer* renderTargetBuffer)
    {
        // Each RenderTargetBuffer_* getter forwards to one native routine and reads from the
        // buffer, not from a live render target.
        return GetBufferWidth(renderTargetBuffer);
    }

    internal static int RenderTargetBuffer_GetHeight(RenderTargetBuffer* renderTargetBuffer)
    {
        return GetBufferHeight(renderTargetBuffer);
    }

    internal static int RenderTargetBuffer_GetCanvasCount(RenderTargetBuffer* renderTargetBuffer)
    {
        return GetBufferCanvasCount(renderTargetBuffer);
    }

    internal static int RenderTargetBuffer_GetLayerCount(RenderTargetBuffer* renderTargetBuffer, int canvasIndex)
    {
        return GetBufferLayerCount(renderTargetBuffer, canvasIndex);
    }

    internal static byte* RenderTargetBuffer_GetData(RenderTargetBuffer* renderTargetBuffer, int canvasIndex, int layerIndex)
    {
        // Returns the buffer's layer pointer as given by GetBufferLayerData, with no copy made
        // here.
        return GetBufferLayerData(renderTargetBuffer, canvasIndex, layerIndex);
    }

    internal static int RenderTargetBuffer_GetComponentsPerPixel(RenderTargetBuffer* renderTargetBuffer, int canvasIndex)
    {
        return GetBufferComponentsPerPixel(renderTargetBuffer, canvasIndex);
    }

    internal static int RenderTargetBuffer_GetBytesPerComponent(RenderTargetBuffer* renderTargetBuffer, int canvasIndex)
    {
        return GetBufferBytesPerComponent(renderTargetBuffer, canvasIndex);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool RenderTargetBuffer_IsHdr(RenderTargetBuffer* renderTargetBuffer)
    {
        return IsBufferHdr(renderTargetBuffer);
    }

    internal static void RenderTargetBuffer_StoreFromRenderTarget(RenderTargetBuffer* renderTargetBuffer, RenderTarget* renderTarget)
    {
        // The buffer comes first and the source render target second, and
        // StoreBufferFromRenderTarget does the transfer.
        StoreBufferFromRenderTarget(renderTargetBuffer, renderTarget);
    }
    #endregion Render Target

    #region Cuda Check
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CudaCheck_IsValid()
    {
        // Every CudaCheck_* wrapper goes through GetCudaCheckInstance. The first one called builds
        // the shared instance, and a throw from its construction surfaces here.
        return ReadCudaValidFlag(GetCudaCheckInstance());
    }

    internal static int CudaCheck_GetDriverVersion()
    {
        return ReadCudaDriverVersion(GetCudaCheckInstance());
    }

    internal static int CudaCheck_GetRuntimeVersion()
    {
        return ReadCudaRuntimeVersion(GetCudaCheckInstance());
    }

    internal static int CudaCheck_GetDeviceCount()
    {
        return ReadCudaDeviceCount(GetCudaCheckInstance());
    }

    internal static int CudaCheck_GetComputeCapabilityMajorVersion(int device)
    {
        // The device index is passed through unchanged, and the minor-version wrapper below does
        // the same.
        return ReadComputeCapabilityMajor(GetCudaCheckInstance(), device);
    }

    internal static int CudaCheck_ComputeCapabilityMinorVersion(int device)
    {
        return ReadComputeCapabilityMinor(GetCudaCheckInstance(), device);
    }
    #endregion Cuda Check

    #region GPU Info
    internal static NvAPI_Status GpuInfo_Initialize()
    {
        // Builds the shared GpuInfo on first use, then runs InitializeGpuInfo on it and returns
        // the resulting NvAPI status.
        return InitializeGpuInfo(GetGpuInfoInstance());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GpuInfo_SLIEnabled()
    {
        // Reads the flag from the shared instance as it stands. Within this class, only
        // InitializeGpuInfo, through QueryGpuDriverAndSli, fills in the queried values.
        return ReadSliEnabledFlag(GetGpuInfoInstance());
    }

    internal static uint GpuInfo_DrvVersion()
    {
        return ReadGpuDriverVersion(GetGpuInfoInstance());
    }
    #endregion GPU Info

    internal static float* ViewVectorAsFloats(VectorHandle* vec)
    {
        // Reinterprets the vector handle's memory as a float pointer, so the element layout is
        // whatever the handle stores.
        return (float*)vec;
    }

    internal static float* ViewMatrixAsFloats(MatrixHandle* matrix)
    {
        // Same reinterpretation as ViewVectorAsFloats, for the matrix handle.
        return (float*)matrix;
    }

    internal static void DisposeRenderTargetHdr(RenderTargetHDR* renderTarget)
    {
        // The HDR and LDR targets are both disposed as a base RenderTarget through ReleaseRender_target.
        ReleaseRender_target((RenderTarget*)renderTarget);
    }

    internal static void DisposeRenderTargetLdr(RenderTargetLDR* renderTarget)
    {
        // The LDR target is released exactly like the HDR one, through ReleaseRender_target on the
        // base RenderTarget pointer.
        ReleaseRender_target((RenderTarget*)renderTarget);
    }

    internal static AttributeEntry* PassThroughAttributeEntry(AttributeEntry* entry)
    {
        return entry;
    }

    internal static IInterface* ReadInterfacePointer(InterfaceHandle* handle)
    {
        // Returns the interface pointer stored in the handle, which may be null.
        // HasInterfacePointer tests the same field.
        return *(IInterface**)handle;
    }

    internal static InterfaceHandle* AssignInterfacePointer(InterfaceHandle* handle, IInterface* ptr)
    {
        *(IInterface**)handle = ptr;
        return handle;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasInterfacePointer(InterfaceHandle* handle)
    {
        return *(IInterface**)handle != null;
    }

    internal static void ReleaseGpuInfo(GpuInfo* gpuInfo)
    {
        // Clearing GpuInfoInstance makes the next GetGpuInfoInstance build a fresh instance. The gpuInfo
        // argument itself is not used here.
        NvAPI_Unload();
        GpuInfoInstance = null;
    }

    internal static GpuInfo* GetGpuInfoInstance()
    {
        // The GpuInfo instance is also lazy and cached in GpuInfoInstance. A null from a failed construction
        // leaves GpuInfoInstance null, so the next call builds it again.
        if (GpuInfoInstance == null)
        {
            // If ConstructGpuInfo throws, the 1048-byte block is freed and GpuInfoInstance keeps its earlier value.
            GpuInfo* ptr = (GpuInfo*)@new(1048uL);
            GpuInfo* result;
            try
            {
                result = ((ptr == null) ? null : ConstructGpuInfo(ptr));
            }
            catch
            {
                delete(ptr, 1048uL);
                throw;
            }

            // Cached only once construction has returned, so a failed build never leaves a partial
            // instance in GpuInfoInstance.
            GpuInfoInstance = result;
        }

        return GpuInfoInstance;
    }

    internal static NvAPI_Status InitializeGpuInfo(GpuInfo* gpuInfo)
    {
        // NvAPI must initialize successfully before QueryGpuDriverAndSli runs. Any other status is returned
        // unchanged, and gpuInfo is left as it was.
        NvAPI_Status status = NvAPI_Initialize();
        if (status == NvAPI_Status.NVAPI_OK)
        {
            return QueryGpuDriverAndSli(gpuInfo);
        }

        return status;
    }

    internal static uint ReadGpuDriverVersion(GpuInfo* gpuInfo)
    {
        // Reads the first four bytes of the GpuInfo block as an int and reinterprets them as uint,
        // so a stored -1 reads back as 4294967295.
        return (uint)(*(int*)gpuInfo);
    }

    #region Handle Helpers
    internal static ITransaction* ReadTransactionPointer(TransactionHandle* handle)
    {
        // Like every Read* helper in this region, this returns the pointer in the handle's first
        // field without checking it for null.
        return *(ITransaction**)handle;
    }

    internal static IImage* ReadImagePointer(ImageHandle* handle)
    {
        return *(IImage**)handle;
    }

    internal static ImageHandle* AssignImagePointer(ImageHandle* handle, IImage* ptr)
    {
        *(IImage**)handle = ptr;
        return handle;
    }

    internal static ITexture* ReadTexturePointer(TextureHandle* handle)
    {
        return *(ITexture**)handle;
    }

    internal static TextureHandle* AssignTexturePointer(TextureHandle* handle, ITexture* ptr)
    {
        *(ITexture**)handle = ptr;
        return handle;
    }

    internal static IType_resource* ReadTypeResourcePointer(ResourceTypeHandle* handle)
    {
        return *(IType_resource**)handle;
    }

    internal static ResourceTypeHandle* AssignTypeResourcePointer(ResourceTypeHandle* handle, IType_resource* ptr)
    {
        *(IType_resource**)handle = ptr;
        return handle;
    }

    internal static IModule* ReadModulePointer(MdlModuleHandle* handle)
    {
        return *(IModule**)handle;
    }

    internal static IModule* ReadModuleHandle(MdlModuleHandle* handle)
    {
        // Reads the same field as ReadModulePointer and returns the same value.
        return *(IModule**)handle;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasModulePointer(MdlModuleHandle* handle)
    {
        // True whenever the module pointer in the handle is non-null.
        return *(IModule**)handle != null;
    }

    internal static MdlModuleHandle* AssignModulePointer(MdlModuleHandle* handle, IModule* ptr)
    {
        *(IModule**)handle = ptr;
        return handle;
    }

    internal static IBoolean* ReadBooleanPointer(BooleanHandle* handle)
    {
        return *(IBoolean**)handle;
    }

    internal static IBoolean* ReadBooleanHandle(BooleanHandle* handle)
    {
        // Identical to ReadBooleanPointer, reading the same field.
        return *(IBoolean**)handle;
    }

    internal static BooleanHandle* AssignBooleanPointer(BooleanHandle* handle, IBoolean* ptr)
    {
        *(IBoolean**)handle = ptr;
        return handle;
    }

    internal static IMap* ReadMapPointer(MapHandle* handle)
    {
        return *(IMap**)handle;
    }

    internal static IMap* ReadMapHandle(MapHandle* handle)
    {
        // Identical to ReadMapPointer, reading the same field.
        return *(IMap**)handle;
    }

    internal static MapHandle* AssignMapPointer(MapHandle* handle, IMap* ptr)
    {
        *(IMap**)handle = ptr;
        return handle;
    }

    internal static IValue_int* ReadIntValuePointer(IntValueHandle* handle)
    {
        // Returns the stored int-value pointer. AssignIntValuePointer below writes the same field.
        return *(IValue_int**)handle;
    }

    internal static IntValueHandle* AssignIntValuePointer(IntValueHandle* handle, IValue_int* ptr)
    {
        *(IValue_int**)handle = ptr;
        return handle;
    }

    internal static IType_enum* ReadEnumTypePointer(EnumTypeHandle* handle)
    {
        return *(IType_enum**)handle;
    }

    internal static EnumTypeHandle* AssignEnumTypePointer(EnumTypeHandle* handle, IType_enum* ptr)
    {
        *(IType_enum**)handle = ptr;
        return handle;
    }

    internal static IValue_atomic* ReadAtomicValuePointer(AtomicValueHandle* handle)
    {
        return *(IValue_atomic**)handle;
    }

    internal static AtomicValueHandle* AssignAtomicValuePointer(AtomicValueHandle* handle, IValue_atomic* ptr)
    {
        *(IValue_atomic**)handle = ptr;
        return handle;
    }

    internal static IType_atomic* ReadAtomicTypePointer(AtomicTypeHandle* handle)
    {
        // Returns the stored atomic type pointer. AssignAtomicTypePointer writes the same field.
        return *(IType_atomic**)handle;
    }

    internal static AtomicTypeHandle* AssignAtomicTypePointer(AtomicTypeHandle* handle, IType_atomic* ptr)
    {
        *(IType_atomic**)handle = ptr;
        return handle;
    }

    internal static IType_vector* ReadVectorTypePointer(VectorTypeHandle* handle)
    {
        return *(IType_vector**)handle;
    }

    internal static VectorTypeHandle* AssignVectorTypePointer(VectorTypeHandle* handle, IType_vector* ptr)
    {
        *(IType_vector**)handle = ptr;
        return handle;
    }

    internal static IValue_vector* ReadVectorValuePointer(VectorValueHandle* handle)
    {
        return *(IValue_vector**)handle;
    }

    internal static VectorValueHandle* AssignVectorValuePointer(VectorValueHandle* handle, IValue_vector* ptr)
    {
        *(IValue_vector**)handle = ptr;
        return handle;
    }

    internal static IValue_texture* ReadTextureValuePointer(TextureValueHandle* handle)
    {
        // Returns the stored texture-value pointer, which may be null.
        return *(IValue_texture**)handle;
    }

    internal static TextureValueHandle* AssignTextureValuePointer(TextureValueHandle* handle, IValue_texture* ptr)
    {
        *(IValue_texture**)handle = ptr;
        return handle;
    }
    #endregion Handle Helpers
}
