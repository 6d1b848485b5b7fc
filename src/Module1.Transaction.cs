/*
 * Exposes a neuray transaction to callers as a TransactionApi block and edits scene elements
 * through it. Api.CreateTransaction builds the block from a new transaction on the global scope
 * plus the shared import API, neuray and MDL factory. Most Module1 methods take that block, check
 * an element with HasElement or fetch it with EditElement, then change attributes, group
 * membership or shader arguments. They release what they obtained and report failures through
 * LogError instead of throwing. Attribute values travel in an AttributeSet, a vector of typed
 * entries that SetAttribute writes out one by one. DistillAndBakeMaterial fills an
 * MDLDistillerData with baked pixel buffers.
 */
using System;
using System.Runtime.InteropServices;
using mi;
using mi.Core;
using mi.neuraylib;

public unsafe partial class Api
{
    /// <summary>
    /// A transaction on the global scope, which the returned TransactionApi owns.
    /// </summary>
    public static TransactionApi* CreateTransaction()
    {
        return Module1.TransactionApi_Construct(IScope.create_transaction(m_scope), m_importApi, Module1.NeurayInstance, m_mdlFactory);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Bake paths in MDLDistillerData slot order: channel i lands at byte 8 + 16 * i, so base_color
    /// is slot 0 and clearcoat_roughness is slot 7.
    /// </summary>
    private static readonly string[] distillerChannels = { "base_color", "metallic", "roughness", "normal", "opacity", "emission", "clearcoat_weight", "clearcoat_roughness" };

    internal static void LogError(string text)
    {
        // The text is marshalled to an ANSI copy in unmanaged memory for Api.LogError and freed
        // right after the call.
        IntPtr message = Marshal.StringToHGlobalAnsi(text);
        Api.LogError((sbyte*)message);
        Marshal.FreeHGlobal(message);
    }

    internal static ITransaction* TransactionOf(TransactionApi* self)
    {
        // The transaction pointer is the first field of the block.
        return ReadTransactionPointer((TransactionHandle*)self);
    }

    /// <summary>
    /// The element for changing; a missing one is logged and gives null.
    /// </summary>
    internal static IInterface* EditElement(TransactionApi* self, sbyte* name)
    {
        // edit gives write access to the element; a non-null result is the caller's to release
        // once it is done.
        IInterface* element = ITransaction.edit(TransactionOf(self), name);
        if (element == null)
        {
            LogError("No element " + new string(name) + " in the database.");
        }
        return element;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasElement(TransactionApi* self, sbyte* name)
    {
        // Read-only access is taken only to test existence and is released at once, so a caller
        // can check one element before editing another.
        IInterface* element = ITransaction.access(TransactionOf(self), name);
        if (element == null)
        {
            LogError("No element " + new string(name) + " in the database.");
            return false;
        }
        IInterface.release(element);
        return true;
    }

    internal static IData* CreateAttribute(IInterface* element, sbyte* name, ReadOnlySpan<byte> typeName)
    {
        fixed (byte* type = typeName)
        {
            // A null result is logged as a type clash and passed on; a non-null one is the
            // caller's to release.
            IData* data = IAttribute_set.create_attribute((IAttribute_set*)element, name, (sbyte*)type);
            if (data == null)
            {
                LogError("The attribute " + new string(name) + " has another type.");
            }
            return data;
        }
    }

    internal static void SetFloatAttribute(IInterface* element, ReadOnlySpan<byte> name, float value)
    {
        // fixed pins the UTF-8 literal, which carries its own terminating zero, for use as the
        // sbyte* name.
        fixed (byte* attribute = name)
        {
            SetAttribute(element, (sbyte*)attribute, eAttributeType.Float, &value);
        }
    }

    /// <summary>
    /// Sets one attribute from a value of its type, as CopyAttributeValue copies it.
    /// </summary>
    internal static void SetAttribute(IInterface* element, sbyte* name, eAttributeType type, void* value)
    {
        // Any type not listed falls back to Float32<3>, a three-float vector, which matches the 12
        // bytes CopyAttributeValue copies for such a type.
        IData* data = CreateAttribute(element, name, type switch
        {
            eAttributeType.Bool => "Boolean\0"u8,
            eAttributeType.Int => "Sint32\0"u8,
            eAttributeType.Float => "Float32\0"u8,
            eAttributeType.Double => "Float64\0"u8,
            eAttributeType.String => "String\0"u8,
            eAttributeType.Color => "Color\0"u8,
            _ => "Float32<3>\0"u8,
        });
        // CreateAttribute has already logged a null result, so nothing is written.
        if (data == null)
        {
            return;
        }
        switch (type)
        {
            case eAttributeType.Bool:
                IBoolean.set_value((IBoolean*)data, *(bool*)value);
                break;
            case eAttributeType.Int:
                ISint32.set_value((ISint32*)data, *(int*)value);
                break;
            case eAttributeType.Float:
                IFloat32.set_value((IFloat32*)data, *(float*)value);
                break;
            case eAttributeType.Double:
                IFloat64.set_value((IFloat64*)data, *(double*)value);
                break;
            case eAttributeType.String:
                IString.set_c_str((IString*)data, (sbyte*)value);
                break;
            case eAttributeType.Color:
                // Color reads four floats from value in RGBA order, the 16 bytes
                // CopyAttributeValue copies for it.
                IColor.set_value((IColor*)data, ((float*)value)[0], ((float*)value)[1], ((float*)value)[2], ((float*)value)[3]);
                break;
            default:
                IFloat32_3.set_value((IFloat32_3*)data, ((float*)value)[0], ((float*)value)[1], ((float*)value)[2]);
                break;
        }
        // Each attribute handle is released once its value is set, so SetAttribute keeps no
        // reference.
        IInterface.release((IInterface*)data);
    }

    internal static TransactionApi* ConstructTransactionApi(TransactionApi* self, ITransaction* transaction, IImport_api* importApi, INeuray* neuray, IMdl_factory* mdlFactory)
    {
        // TransactionApi: the transaction 0 (owned), import API 8, neuray 16, MDL factory 24 and
        // the transaction's expression factory 32.
        *(ITransaction**)self = transaction;
        *(IImport_api**)((byte*)self + 8) = importApi;
        *(INeuray**)((byte*)self + 16) = neuray;
        *(IMdl_factory**)((byte*)self + 24) = mdlFactory;
        // The three shared interfaces are retained because ReleaseTransactionApi releases all five
        // slots; the transaction and the new expression factory arrive with references that the
        // block takes over.
        IInterface.retain((IInterface*)importApi);
        IInterface.retain((IInterface*)neuray);
        IInterface.retain((IInterface*)mdlFactory);
        *(IExpression_factory**)((byte*)self + 32) = IMdl_factory.create_expression_factory(mdlFactory, transaction);
        return self;
    }

    internal static void ReleaseTransactionApi(TransactionApi* self)
    {
        // An open transaction is aborted before release, so changes that were not committed are
        // dropped.
        if (ITransaction.is_open(TransactionOf(self)))
        {
            ITransaction.abort(TransactionOf(self));
        }
        // Offsets 0 to 32 in steps of 8 cover the five slots: transaction, import API, neuray, MDL
        // factory and expression factory.
        for (int offset = 0; offset < 40; offset += 8)
        {
            IInterface.release(*(IInterface**)((byte*)self + offset));
        }
    }

    internal static void CommitTransaction(TransactionApi* self)
    {
        ITransaction.commit(TransactionOf(self));
    }

    internal static void AbortTransaction(TransactionApi* self)
    {
        ITransaction.abort(TransactionOf(self));
    }

    internal static void RemoveSceneElement(TransactionApi* self, sbyte* objectName)
    {
        // A non-zero result from remove is logged rather than thrown.
        if (ITransaction.remove(TransactionOf(self), objectName) != 0)
        {
            LogError("No element " + new string(objectName) + " to delete.");
        }
    }

    internal static void SetBackplateFunction(TransactionApi* self, sbyte* cameraName, sbyte* environmentShader)
    {
        // The shader is checked first, so a bad shader name leaves the camera unopened.
        if (!HasElement(self, environmentShader))
        {
            return;
        }
        IInterface* camera = EditElement(self, cameraName);
        if (camera != null)
        {
            fixed (byte* name = "backplate_function\0"u8)
            {
                // A Ref attribute holds the name of another database element, here the environment
                // shader.
                IData* data = CreateAttribute(camera, (sbyte*)name, "Ref\0"u8);
                if (data != null)
                {
                    IRef.set_reference((IRef*)data, environmentShader);
                    IInterface.release((IInterface*)data);
                }
            }
            IInterface.release(camera);
        }
    }

    internal static void SetBackplateColor(TransactionApi* self, sbyte* cameraName, float r, float g, float b, float a)
    {
        IInterface* camera = EditElement(self, cameraName);
        if (camera != null)
        {
            // Four floats in RGBA order, as SetAttribute's Color case reads them.
            float* color = stackalloc float[] { r, g, b, a };
            fixed (byte* name = "backplate_color\0"u8)
            {
                SetAttribute(camera, (sbyte*)name, eAttributeType.Color, color);
            }
            IInterface.release(camera);
        }
    }

    internal static void CreateLightProfile(TransactionApi* self, sbyte* lightProfileName, sbyte* lightShaderName, sbyte* profileFilepath)
    {
        IInterface* shader = EditElement(self, lightShaderName);
        if (shader == null)
        {
            return;
        }
        ITransaction* transaction = TransactionOf(self);
        // Lightprofile is the element type created; profile is the shader parameter that receives
        // it.
        fixed (byte* type = "Lightprofile\0"u8, parameter = "profile\0"u8)
        {
            IInterface* profile = ITransaction.create(transaction, (sbyte*)type);
            // A non-zero result from reset_file means the file was not loaded. Nothing is stored
            // and the shader is unchanged, though the created element is still released.
            if (ILightprofile.reset_file((ILightprofile*)profile, profileFilepath) != 0)
            {
                LogError("The light profile file " + new string(profileFilepath) + " cannot be read.");
            }
            else
            {
                // The profile is stored under its name first, so the light_profile value can refer
                // to it by that name. The value is wrapped in a constant expression from the
                // block's expression factory and set as the shader's profile argument.
                ITransaction.store(transaction, profile, lightProfileName);
                IValue_factory* values = IMdl_factory.create_value_factory(*(IMdl_factory**)((byte*)self + 24), transaction);
                IValue_light_profile* value = IValue_factory.create_light_profile(values);
                IValue_light_profile.set_value(value, lightProfileName);
                IExpression_constant* argument = IExpression_factory.create_constant(*(IExpression_factory**)((byte*)self + 32), (IValue*)value);
                IFunction_call.set_argument((IFunction_call*)shader, (sbyte*)parameter, (IExpression*)argument);
                IInterface.release((IInterface*)argument);
                IInterface.release((IInterface*)value);
                IInterface.release((IInterface*)values);
            }
            IInterface.release(profile);
        }
        IInterface.release(shader);
    }

    internal static void DeclareProjector(TransactionApi* self, sbyte* projectorName, sbyte* instanceName, sbyte* coordinateTransformShaderName)
    {
        if (!HasElement(self, coordinateTransformShaderName))
        {
            return;
        }
        IInterface* instance = EditElement(self, instanceName);
        if (instance == null)
        {
            return;
        }
        fixed (byte* type = "Projector\0"u8, name = "projector\0"u8)
        {
            // The new Projector gets the transform shader as its function and is stored under
            // projectorName before the instance's projector Ref points to it.
            IInterface* projector = ITransaction.create(TransactionOf(self), (sbyte*)type);
            IProjector.set_function((IProjector*)projector, coordinateTransformShaderName);
            ITransaction.store(TransactionOf(self), projector, projectorName);
            IInterface.release(projector);
            IData* data = CreateAttribute(instance, (sbyte*)name, "Ref\0"u8);
            if (data != null)
            {
                IRef.set_reference((IRef*)data, projectorName);
                IInterface.release((IInterface*)data);
            }
        }
        IInterface.release(instance);
    }

    internal static void SetShutterTimes(TransactionApi* self, sbyte* optionsName, float minTime, float maxTime)
    {
        IInterface* options = EditElement(self, optionsName);
        if (options != null)
        {
            // shutter_open and shutter_close become separate Float32 attributes on the options
            // element.
            SetFloatAttribute(options, "shutter_open\0"u8, minTime);
            SetFloatAttribute(options, "shutter_close\0"u8, maxTime);
            IInterface.release(options);
        }
    }

    internal static void ApplyAttributeSet(TransactionApi* self, sbyte* objectName, AttributeSet* attributeSet)
    {
        IInterface* element = EditElement(self, objectName);
        if (element == null)
        {
            return;
        }
        // Walks from the first pointer (offset 0) to the last pointer (offset 8) in 24-byte steps,
        // reading the name at +0, the type at +8 and the value at +16; an empty set writes nothing
        // but still edits the element.
        for (byte* entry = *(byte**)attributeSet; entry != *(byte**)((byte*)attributeSet + 8); entry += 24)
        {
            SetAttribute(element, *(sbyte**)entry, *(eAttributeType*)(entry + 8), *(void**)(entry + 16));
        }
        IInterface.release(element);
    }

    internal static void DestroyElementAttribute(TransactionApi* self, sbyte* objectName, sbyte* attribute)
    {
        IInterface* element = EditElement(self, objectName);
        if (element != null)
        {
            // A false result from destroy_attribute is logged as a missing attribute.
            if (!IAttribute_set.destroy_attribute((IAttribute_set*)element, attribute))
            {
                LogError("No attribute " + new string(attribute) + " on " + new string(objectName) + ".");
            }
            IInterface.release(element);
        }
    }

    internal static void ConnectShaderArgument(TransactionApi* self, sbyte* functionName, sbyte* targetFunction, sbyte* parameterLinked, sbyte* resultParameter)
    {
        if (!HasElement(self, functionName))
        {
            return;
        }
        IInterface* target = EditElement(self, targetFunction);
        if (target == null)
        {
            return;
        }
        // A connection to one field of the result names it after the function: "function.field".
        string call = resultParameter == null || *resultParameter == 0 ? new string(functionName) : new string(functionName) + "." + new string(resultParameter);
        // For example, function "tex" with result parameter "tint" yields "tex.tint", and a null
        // or empty result parameter yields "tex". The ANSI copy is freed right after create_call
        // returns.
        IntPtr callName = Marshal.StringToHGlobalAnsi(call);
        IExpression_call* argument = IExpression_factory.create_call(*(IExpression_factory**)((byte*)self + 32), (sbyte*)callName);
        Marshal.FreeHGlobal(callName);
        // The target's parameter now takes the named call as its argument; the expression handle
        // is then released.
        IFunction_call.set_argument((IFunction_call*)target, parameterLinked, (IExpression*)argument);
        IInterface.release((IInterface*)argument);
        IInterface.release(target);
    }

    internal static void ResetShaderArgument(TransactionApi* self, sbyte* targetFunction, sbyte* parameterLinked)
    {
        IInterface* target = EditElement(self, targetFunction);
        if (target != null)
        {
            // A non-zero result from reset_argument is logged.
            if (IFunction_call.reset_argument((IFunction_call*)target, parameterLinked) != 0)
            {
                LogError("No connection to " + new string(parameterLinked) + " of " + new string(targetFunction) + ".");
            }
            IInterface.release(target);
        }
    }

    /// <summary>
    /// Distils the material and bakes each channel that it gives at width by height.
    /// </summary>
    internal static void DistillAndBakeMaterial(TransactionApi* self, sbyte* materialName, int width, int height, MDLDistillerData* mdlDistiller)
    {
        // Read-only access suffices; a missing material is logged and nothing in mdlDistiller is
        // written.
        IInterface* material = ITransaction.access(TransactionOf(self), materialName);
        if (material == null)
        {
            LogError("No material " + new string(materialName) + " to distill.");
            return;
        }
        INeuray* neuray = *(INeuray**)((byte*)self + 16);
        IMdl_distiller_api* distiller = INeuray.get_api_component<IMdl_distiller_api>(neuray);
        IImage_api* imageApi = INeuray.get_api_component<IImage_api>(neuray);
        ICompiled_material* compiled = IMaterial_instance.create_compiled_material((IMaterial_instance*)material);
        ICompiled_material* distilled;
        fixed (byte* target = "transmissive_pbr\0"u8, pixelType = "Color\0"u8)
        {
            // Every baker samples the distilled material; width and height are stored at offsets 0
            // and 4 before the channel loop.
            distilled = IMdl_distiller_api.distill_material(distiller, compiled, (sbyte*)target);
            *(int*)mdlDistiller = width;
            *(int*)((byte*)mdlDistiller + 4) = height;
            for (int i = 0; i < distillerChannels.Length; i++)
            {
                IntPtr path = Marshal.StringToHGlobalAnsi(distillerChannels[i]);
                IBaker* baker = IMdl_distiller_api.create_baker(distiller, distilled, (sbyte*)path);
                Marshal.FreeHGlobal(path);
                // A channel the distilled material does not give yields no baker, and its slot is
                // left as null pixels with size 0.
                if (baker == null)
                {
                    *(void**)((byte*)mdlDistiller + 8 + i * 16) = null;
                    *(ulong*)((byte*)mdlDistiller + 16 + i * 16) = 0;
                    continue;
                }
                ITile* tile = IImage_api.create_tile(imageApi, (sbyte*)pixelType, (uint)width, (uint)height);
                IBaker.bake_texture(baker, tile);
                // Four 4-byte floats per pixel: a 512 by 512 bake gives 512 * 512 * 16 = 4,194,304
                // bytes. They are copied into an @new block, so the pixels outlive the tile
                // released below.
                ulong size = (ulong)width * (ulong)height * 16;
                void* pixels = @new(size);
                Buffer.MemoryCopy(ITile.get_data(tile), pixels, size, size);
                *(void**)((byte*)mdlDistiller + 8 + i * 16) = pixels;
                *(ulong*)((byte*)mdlDistiller + 16 + i * 16) = size;
                IInterface.release((IInterface*)tile);
                IInterface.release((IInterface*)baker);
            }
        }
        IInterface.release((IInterface*)distilled);
        IInterface.release((IInterface*)compiled);
        IInterface.release((IInterface*)imageApi);
        IInterface.release((IInterface*)distiller);
        IInterface.release(material);
    }

    internal static void RemoveTriangleMesh(TransactionApi* self, sbyte* meshName)
    {
        sbyte* type = ITransaction.get_element_type_name(TransactionOf(self), meshName);
        // Only an element whose type name is Triangle_mesh is removed; a missing element (null
        // type) or any other type is logged instead.
        if (type == null || new string(type) != "Triangle_mesh")
        {
            LogError("No triangle mesh " + new string(meshName) + " to delete.");
            return;
        }
        ITransaction.remove(TransactionOf(self), meshName);
    }

    internal static void SetMeshDisplacement(TransactionApi* self, sbyte* meshName, [MarshalAs(UnmanagedType.U1)] bool displacable)
    {
        IInterface* mesh = EditElement(self, meshName);
        if (mesh != null)
        {
            fixed (byte* name = "displace\0"u8)
            {
                // displacable is passed by address as the one-byte value SetAttribute's Bool case
                // reads.
                SetAttribute(mesh, (sbyte*)name, eAttributeType.Bool, &displacable);
            }
            IInterface.release(mesh);
        }
    }

    internal static void SetMeshApproxMaxEdgeLength(TransactionApi* self, sbyte* meshName, float maxEdgeLength)
    {
        IInterface* mesh = EditElement(self, meshName);
        if (mesh != null)
        {
            // approx_max_edge_length goes on the mesh as a Float32 attribute.
            SetFloatAttribute(mesh, "approx_max_edge_length\0"u8, maxEdgeLength);
            IInterface.release(mesh);
        }
    }

    internal static void AttachInstanceToGroup(TransactionApi* self, sbyte* groupName, sbyte* instanceName)
    {
        // The instance is checked first, so a missing instance is logged and the group is never
        // opened for editing.
        if (!HasElement(self, instanceName))
        {
            return;
        }
        IInterface* group = EditElement(self, groupName);
        if (group != null)
        {
            // A non-zero result from attach is logged as the instance already being in the group.
            if (IGroup.attach((IGroup*)group, instanceName) != 0)
            {
                LogError(new string(instanceName) + " is already in " + new string(groupName) + ".");
            }
            IInterface.release(group);
        }
    }

    internal static void DetachInstanceFromGroup(TransactionApi* self, sbyte* groupName, sbyte* instanceName)
    {
        IInterface* group = EditElement(self, groupName);
        if (group != null)
        {
            // A non-zero result from detach is logged as the instance not being in the group.
            if (IGroup.detach((IGroup*)group, instanceName) != 0)
            {
                LogError(new string(instanceName) + " is not in " + new string(groupName) + ".");
            }
            IInterface.release(group);
        }
    }

    internal static void ExportScene(TransactionApi* self, sbyte* filename, sbyte* worldName, sbyte* cameraInstanceName, sbyte* optionsName)
    {
        // The export API comes from the neuray in slot 16 and is released after the export; a
        // non-zero result is logged with its code.
        IExport_api* exportApi = INeuray.get_api_component<IExport_api>(*(INeuray**)((byte*)self + 16));
        int result = IExport_api.export_scene(exportApi, TransactionOf(self), filename, worldName, cameraInstanceName, optionsName);
        if (result != 0)
        {
            LogError("Exporting the scene to " + new string(filename) + " failed with " + result + ".");
        }
        IInterface.release((IInterface*)exportApi);
    }

    /// <summary>
    /// Reserves room for count entries without adding any: first and last both start at the storage
    /// and end lies count * 24 bytes on. Count 3 gives 72 bytes and end = first + 72, while count 0
    /// leaves all three null.
    /// </summary>
    internal static AttributeSet* ConstructAttributeSet(AttributeSet* self, int count)
    {
        // AttributeSet: a vector of 24-byte AttributeEntry records (first 0, last 8, end 16); an
        // entry holds its name 0 (a _strdup string), its eAttributeType 8 and its value 16 (CopyAttributeValue's).
        byte* storage = count > 0 ? (byte*)@new((ulong)count * 24) : null;
        *(byte**)self = storage;
        *(byte**)((byte*)self + 8) = storage;
        *(byte**)((byte*)self + 16) = storage + (long)count * 24;
        return self;
    }

    internal static void AppendAttributeEntry(AttributeSet* self, sbyte* name, eAttributeType type, void* value)
    {
        // The set is handled as its three-pointer vector. GrowVector runs with the 24-byte entry
        // size before the entry at the last pointer is written, and last then moves on by one
        // entry.
        byte** v = (byte**)self;
        GrowVector(v, 24);
        // The name and value pointers are stored as given; DestroyAttributeSet later frees both of
        // them.
        AttributeEntry* entry = PassThroughAttributeEntry((AttributeEntry*)v[1]);
        *(sbyte**)entry = name;
        *(eAttributeType*)((byte*)entry + 8) = type;
        *(void**)((byte*)entry + 16) = value;
        v[1] += 24;
    }

    /// <summary>
    /// A copy of the value that the set owns: a string is duplicated, other types are copied by
    /// their size.
    /// </summary>
    internal static void* CopyAttributeValue(eAttributeType type, void* value)
    {
        if (type == eAttributeType.String)
        {
            return _strdup((sbyte*)value);
        }
        ulong size = type switch
        {
            eAttributeType.Bool => 1,
            eAttributeType.Int or eAttributeType.Float => 4,
            eAttributeType.Double => 8,
            eAttributeType.Color => 16,
            _ => 12
        };
        // Any other type copies 12 bytes, the three floats of SetAttribute's Float32<3> case;
        // Color's 16 bytes are its four floats.
        void* copy = @new(size);
        Buffer.MemoryCopy(value, copy, size, size);
        return copy;
    }

    internal static void* DestroyAttributeSet(AttributeSet* self, uint flags)
    {
        byte** v = (byte**)self;
        // Each entry's name and value go to free, which suits the _strdup and @new blocks they
        // come from; FreeVector then releases the entry storage.
        for (byte* entry = v[0]; entry != v[1]; entry += 24)
        {
            free(*(void**)entry);
            free(*(void**)(entry + 16));
        }
        FreeVector(v);
        // Bit 0 of flags also frees the 24-byte set itself; either way the pointer is returned.
        if ((flags & 1) != 0)
        {
            delete(self, 24uL);
        }
        return self;
    }

    /// <summary>
    /// Clears all 136 bytes: 8 for width and height, then eight 16-byte slots, the last ending at 8
    /// + 7 * 16 + 16 = 136. Every channel therefore starts as null pixels with size 0.
    /// </summary>
    internal static MDLDistillerData* ConstructMDLDistillerData(MDLDistillerData* self)
    {
        // MDLDistillerData: width 0 and height 4 of the bake, then for each of the eight
        // distillerChannels at 8 + 16 * i its pixels (RGBA floats, null when the material gives no
        // such channel) and their byte count.
        new Span<byte>(self, 136).Clear();
        return self;
    }
}
