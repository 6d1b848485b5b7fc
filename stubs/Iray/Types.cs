// Stand-in for the Iray SDK's types: each interface and handle is an opaque block, 8 bytes (16 for
// the *InterfaceImpl blocks), the size of the pointer it stands for. It is not the renderer.
using System.Runtime.InteropServices;

namespace mi
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IColor { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IFloat64 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ISint32 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IBoolean { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICompound { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IData { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IDynamic_array { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IEnum { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IFloat32 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IFloat32_2 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IFloat32_3 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IFloat32_4_4 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IMap { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct INumber { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ISint8 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IString { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IStructure { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IUint32 { }
}

namespace mi.Core
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct AnnotationBlockRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct AnnotationListRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct AnnotationRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct DataRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct Default_allocator { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct AttributeVectorHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct Sint8Handle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CompoundHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct Float32_4_4Handle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct Float32_2Handle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct AttributeSetHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct StructureHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct DynamicArrayHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CameraHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct BakerHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CanvasHandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct Float32HandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IRefHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CanvasParametersHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CanvasImplHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IInterface { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ILogger { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct CanvasParametersInterfaceImpl { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct ProgressCallbackInterfaceImpl { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct RenderTargetInterfaceImpl { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public partial struct CanvasInterfaceImpl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CanvasParametersHandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ClusterConfigurationHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ClusterConnectionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CompiledMaterialHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct DecalHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ExportApiHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct VersionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ExpressionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct UncountedCallbackObject { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct CallExpressionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ConstantExpressionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct DirectCallExpressionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ExpressionFactoryHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ExpressionListHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TemporaryExpressionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct FactoryHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct NativeBlock8_24 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct FunctionCallHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct NativeBlock8_26 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct GroupHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ImageHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ImageHandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ImageApiHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct InstanceHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct LightHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct LightprofileHandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct MaterialDefinitionHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct NativeBlock8_42 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct MaterialInstanceHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct DistillerApiHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct MdlModuleHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct NeurayHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct OptionsHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ProjectorHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct RenderContextHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct RenderTargetHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct RenderingConfigurationHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct SceneHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TextureHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TextureHandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TileHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TileHandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TransactionHandleAlt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TriangleConnectivityHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TriangleMeshHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TypeHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct AtomicTypeHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct EnumTypeHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TypeListHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ResourceTypeHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct VectorTypeHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct AtomicValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct BoolValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ColorValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct DoubleValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct EnumValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ValueFactoryHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct FloatValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IntValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ResourceValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct StringValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct TextureValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct VectorValueHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct NumberRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct StringRef { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct StringSlot { }
}

namespace mi.Maths
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct DoubleData { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct FloatData { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct FloatDataAlt { }
}

namespace mi.bridge
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IBridge_client { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IBridge_connection { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IIray_bridge_client { }
}

namespace mi.neuraylib
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IProgress_callback { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_light_profile { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IMdl_configuration { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ILogging_configuration { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IDatabase { }
    public enum Canvas_parameter { CP_GAMMA, CP_MODE, CP_SRGB_MODE, CP_PER_OBJECT_GAMMA, CP_POSTFILTER, FRAME_ID, SUBFRAME_ID, FPS, SHUTTER, GAMMA }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IAnnotation { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IAnnotation_block { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IAnnotation_list { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IAttribute_set { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IAttribute_vector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IBaker { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICamera { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICanvas { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICanvas_parameters { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICluster_manager_configuration { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICluster_manager_connection { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICluster_manager_node { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ICompiled_material { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IDecal { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExport_api { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExpression { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExpression_call { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExpression_constant { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExpression_direct_call { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExpression_factory { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExpression_list { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IExpression_temporary { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IFactory { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IFunction_call { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IGpu_description { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IGroup { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IImage { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IImage_api { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IImport_api { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IInstance { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ILight { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ILightprofile { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IMaterial_definition { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IMaterial_instance { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IMdl_distiller_api { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IMdl_factory { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IModule { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct INeuray { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IOptions { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IProjector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IRender_context { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IRender_target { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IRendering_configuration { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IScene { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IScope { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ITexture { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ITile { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ITransaction { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ITriangle_connectivity { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct ITriangle_mesh { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IType { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IType_atomic { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IType_enum { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IType_list { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IType_resource { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IType_vector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_atomic { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_bool { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_color { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_double { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_enum { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_factory { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_float { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_int { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_resource { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_string { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_texture { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IValue_vector { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct IVersion { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public partial struct Tag { }
}
