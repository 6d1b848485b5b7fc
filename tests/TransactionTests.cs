using System;
using System.IO;
using System.Linq;
using mi;
using mi.Core;
using mi.neuraylib;
using Xunit;
using static Scene;

public unsafe class TransactionTests : IDisposable
{
    private readonly Scene scene = new Scene();

    public void Dispose() => scene.Dispose();

    private static void EditScene(TransactionApi* transaction)
    {
        Module1.TransactionApi_SetBackplateColor(transaction, S("cam"), 0.1f, 0.2f, 0.3f, 1f);
        Module1.TransactionApi_SetCameraShutterTime(transaction, S("opt"), 0.25f, 0.75f);
        // The capacity given here is not a limit. A set made with 2 takes six attributes below.
        AttributeSet* attributes = Module1.CreateAttributeSet(1);
        float weight = 2.5f;
        Module1.AttributeSet_AddAttribute(attributes, S("weight"), eAttributeType.Float, &weight);
        Module1.TransactionApi_ModifyAttributes(transaction, S("inst"), attributes);
        // The set is deleted before commit, so ModifyAttributes must copy its values.
        Module1.DeleteAttributeSet(attributes);
        Module1.TransactionApi_CreateShaderConnection(transaction, S("tex"), S("mat_fn"), S("tint"), S("color"));
        Module1.TransactionApi_GroupInstanceInsert(transaction, S("world"), S("inst"));
        // 640 by 480 sets resolution_x to 640 and aspect to 640/480, about 1.333.
        Module1.TransactionApi_Reshape(transaction, S("cam"), 640, 480);
    }

    [Fact]
    public void CommittedEditsReachTheDatabaseAndCancelledOnesDoNot()
    {
        TransactionApi* transaction = Module1.Api_CreateTransaction();
        EditScene(transaction);
        Module1.TransactionApi_Commit(transaction);
        Module1.TransactionApi_Destructor(transaction);

        TransactionApi* cancelled = Module1.Api_CreateTransaction();
        Module1.TransactionApi_SetBackplateColor(cancelled, S("cam"), 1f, 1f, 1f, 1f);
        Module1.TransactionApi_GroupInstanceDelete(cancelled, S("world"), S("inst"));
        // Neither the white backplate nor the group delete may reach the database, so the asserts
        // see EditScene's values.
        Module1.TransactionApi_Cancel(cancelled);
        Module1.TransactionApi_Destructor(cancelled);

        // Component 1 is green, set to 0.2 by EditScene.
        Assert.Equal(0.2f, IColor.get_component((IColor*)Attribute("cam", "backplate_color"), 1));
        Assert.Equal(640, ISint32.get_value((ISint32*)Attribute("cam", "resolution_x")));
        Assert.Equal(640.0 / 480, IFloat64.get_value((IFloat64*)Attribute("cam", "aspect")));
        Assert.Equal(0.75f, IFloat32.get_value((IFloat32*)Attribute("opt", "shutter_close")));
        Assert.Equal(2.5f, IFloat32.get_value((IFloat32*)Attribute("inst", "weight")));
        IExpression* tint = IFunction_call.get_argument((IFunction_call*)Access("mat_fn"), S("tint"));
        Assert.Equal("tex.color", new string(IExpression_call.get_call((IExpression_call*)tint)));
        Assert.Equal("inst", new string(IGroup.get_element((IGroup*)Access("world"), 0)));
    }

    [Fact]
    public void UnknownNamesAreLoggedAndChangeNothing()
    {
        TransactionApi* transaction = Module1.Api_CreateTransaction();
        LogCapture.Clear();
        // Three failures are expected here. cam does not exist as nocam, noinst does not exist,
        // and inst is an Instance, not a triangle mesh.
        Module1.TransactionApi_SetBackplateColor(transaction, S("nocam"), 1f, 0f, 0f, 1f);
        Module1.TransactionApi_GroupInstanceInsert(transaction, S("world"), S("noinst"));
        Module1.TransactionApi_DeleteTriangleMesh(transaction, S("inst"));
        Module1.TransactionApi_Commit(transaction);
        Module1.TransactionApi_Destructor(transaction);

        // Each failure logs one error, and none of them creates, removes or inserts anything.
        Assert.Equal(3, LogCapture.Events().Count(e => e.Level == log4net.Core.Level.Error));
        Assert.True(Access("nocam") == null && Access("inst") != null);
        Assert.Equal(0u, IGroup.get_length((IGroup*)Access("world")));
    }

    [Fact]
    public void AnAttributeOfAnotherTypeIsLoggedAndTheOthersAreStillSet()
    {
        AttributeSet* attributes = Module1.CreateAttributeSet(2);
        float label = 1.5f;
        int count = 7;
        Module1.AttributeSet_AddAttribute(attributes, S("label_id"), eAttributeType.Float, &label);
        Module1.AttributeSet_AddAttribute(attributes, S("count"), eAttributeType.Int, &count);
        ITransaction* setup = IScope.create_transaction(Api.m_scope);
        // label_id already exists as Sint32 with value 3, so adding it as a Float conflicts.
        // shutter_open is made Float64 so the shutter call conflicts too.
        ISint32.set_value((ISint32*)IAttribute_set.create_attribute((IAttribute_set*)ITransaction.edit(setup, S("inst")), S("label_id"), S("Sint32")), 3);
        IAttribute_set.create_attribute((IAttribute_set*)ITransaction.edit(setup, S("opt")), S("shutter_open"), S("Float64"));
        ITransaction.commit(setup);

        TransactionApi* transaction = Module1.Api_CreateTransaction();
        LogCapture.Clear();
        Module1.TransactionApi_ModifyAttributes(transaction, S("inst"), attributes);
        Module1.TransactionApi_SetCameraShutterTime(transaction, S("opt"), 0.25f, 0.75f);
        Module1.TransactionApi_Commit(transaction);
        Module1.TransactionApi_Destructor(transaction);
        Module1.DeleteAttributeSet(attributes);

        // Two conflicts log two errors, while count and shutter_close are still set.
        Assert.Equal(2, LogCapture.Events().Count(e => e.Level == log4net.Core.Level.Error));
        Assert.Equal(3, ISint32.get_value((ISint32*)Attribute("inst", "label_id")));
        Assert.Equal(7, ISint32.get_value((ISint32*)Attribute("inst", "count")));
        Assert.Equal(0.75f, IFloat32.get_value((IFloat32*)Attribute("opt", "shutter_close")));
    }

    [Fact]
    public void AttributeSetCopiesEveryTypeByValue()
    {
        AttributeSet* attributes = Module1.CreateAttributeSet(2);
        bool flag = true;
        int count = 7;
        double scale = 1.5;
        sbyte* label = S("label");
        float* color = stackalloc float[] { 0.1f, 0.2f, 0.3f, 0.4f };
        Module1.AttributeSet_AddAttribute(attributes, S("flag"), eAttributeType.Bool, &flag);
        Module1.AttributeSet_AddAttribute(attributes, S("count"), eAttributeType.Int, &count);
        Module1.AttributeSet_AddAttribute(attributes, S("scale"), eAttributeType.Double, &scale);
        Module1.AttributeSet_AddAttribute(attributes, S("label"), eAttributeType.String, label);
        Module1.AttributeSet_AddAttribute(attributes, S("tint"), eAttributeType.Color, color);
        // The same four floats are passed as a Vector3, which is stored as Float32<3>.
        Module1.AttributeSet_AddAttribute(attributes, S("offset"), eAttributeType.Vector3, color);
        // Every source is changed after adding, so the asserts pass only if each value was copied
        // when added.
        flag = false;
        count = 0;
        scale = 0;
        label[0] = (sbyte)'X';
        color[1] = 9f;

        TransactionApi* transaction = Module1.Api_CreateTransaction();
        Module1.TransactionApi_ModifyAttributes(transaction, S("inst"), attributes);
        Module1.TransactionApi_Commit(transaction);
        Module1.TransactionApi_Destructor(transaction);
        Module1.DeleteAttributeSet(attributes);

        Assert.True(IBoolean.get_value((IBoolean*)Attribute("inst", "flag")));
        Assert.Equal(7, ISint32.get_value((ISint32*)Attribute("inst", "count")));
        Assert.Equal(1.5, IFloat64.get_value((IFloat64*)Attribute("inst", "scale")));
        Assert.Equal("label", new string(IString.get_c_str((IString*)Attribute("inst", "label"))));
        Assert.Equal(0.2f, IColor.get_component((IColor*)Attribute("inst", "tint"), 1));
        Assert.Equal("Float32<3>", new string(IAttribute_set.get_attribute_type_name((IAttribute_set*)Access("inst"), S("offset"))));
    }

    [Fact]
    public void DistillingBakesTheMaterialsArgumentsAtTheAskedSize()
    {
        ITransaction* transaction = IScope.create_transaction(Api.m_scope);
        IInterface* material = Store(transaction, "Material_instance", "mat");
        IValue_factory* values = IMdl_factory.create_value_factory(Api.m_mdlFactory, transaction);
        IExpression_factory* expressions = IMdl_factory.create_expression_factory(Api.m_mdlFactory, transaction);
        IFunction_call.set_argument((IFunction_call*)material, S("base_color"), (IExpression*)IExpression_factory.create_constant(expressions, (IValue*)IValue_factory.create_color(values, 0.2f, 0.4f, 0.6f)));
        IFunction_call.set_argument((IFunction_call*)material, S("roughness"), (IExpression*)IExpression_factory.create_constant(expressions, (IValue*)IValue_factory.create_float(values, 0.3f)));
        Store(transaction, "Material_instance", "plain");
        ITransaction.commit(transaction);

        MDLDistillerData* data = Module1.CreateMDLDistiller();
        TransactionApi* api = Module1.Api_CreateTransaction();
        // The material is baked at 4 by 2 texels into data.
        Module1.TransactionApi_ProcessMDLDistiller(api, S("mat"), 4, 2, data);
        Module1.TransactionApi_Destructor(api);

        // data starts with width and height as two ints. Entries of a pointer and a byte size
        // follow at offsets 8, 24 and 40.
        Assert.Equal(new[] { 4, 2 }, new[] { *(int*)data, *((int*)data + 1) });
        float* baseColor = *(float**)((byte*)data + 8);
        // base_color takes 4*2 texels of 4 floats each, which is 128 bytes.
        Assert.Equal(4ul * 2 * 16, *(ulong*)((byte*)data + 16));
        // Floats 28 to 31 are the eighth and last texel.
        Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 1f }, new[] { baseColor[28], baseColor[29], baseColor[30], baseColor[31] });
        // The entry at offset 24 stays null, because this material sets no argument for it.
        Assert.True(*(void**)((byte*)data + 8 + 16) == null);
        // The entry at offset 40 holds the baked roughness.
        Assert.Equal(0.3f, (*(float**)((byte*)data + 8 + 32))[0]);

        api = Module1.Api_CreateTransaction();
        // Distilling plain into the same data clears the roughness entry to a null pointer and a
        // size of 0, rather than keeping the old values.
        Module1.TransactionApi_ProcessMDLDistiller(api, S("plain"), 1, 1, data);
        Module1.TransactionApi_Destructor(api);
        Assert.True(*(void**)((byte*)data + 8 + 32) == null && *(ulong*)((byte*)data + 16 + 32) == 0);
        Module1.DeleteMDLDistiller(data);
    }

    [Fact]
    public void ExportWritesTheReachedElementsWithTheirEdits()
    {
        TransactionApi* transaction = Module1.Api_CreateTransaction();
        EditScene(transaction);
        string file = Path.Combine(Directory.CreateTempSubdirectory("export").FullName, "scene.mi");
        // Export runs before any commit, so the file must show the transaction's own edits. Only
        // elements reached from world, caminst and opt are written.
        Module1.TransactionApi_ExportToMI(transaction, S(file), S("world"), S("caminst"), S("opt"));
        Module1.TransactionApi_Destructor(transaction);

        string text = File.ReadAllText(file);
        Assert.Contains("element \"world\" \"Group\"", text);
        Assert.Contains("attribute Color \"backplate_color\" 0.1 0.2 0.3 1", text);
        Assert.Contains("attribute Float32 \"shutter_open\" 0.25", text);
        Assert.Contains("element \"inst\" \"Instance\"", text);
        // mesh is stored but never reached from the exported roots.
        Assert.DoesNotContain("\"mesh\"", text);
    }
}
