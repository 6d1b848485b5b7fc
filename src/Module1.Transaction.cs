using System;
using Rendering2.neuraylib;

public unsafe partial class Api
{
    public static TransactionApi* CreateTransaction()
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }
}

internal unsafe partial class Module1
{
    internal static TransactionApi* iis(TransactionApi* self, ITransaction* transaction, IImport_api* importApi, INeuray* neuray, IMdl_factory* mdlFactory)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void iit(TransactionApi* self)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void iiu(TransactionApi* self)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void iiv(TransactionApi* self)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void iiz(TransactionApi* self, sbyte* objectName)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ijb(TransactionApi* self, sbyte* cameraName, sbyte* environmentShader)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ijc(TransactionApi* self, sbyte* cameraName, float r, float g, float b, float a)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ijj(TransactionApi* self, sbyte* lightProfileName, sbyte* lightShaderName, sbyte* profileFilepath)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ikr(TransactionApi* self, sbyte* projectorName, sbyte* instanceName, sbyte* coordinateTransformShaderName)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ijr(TransactionApi* self, sbyte* optionsName, float minTime, float maxTime)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ijs(TransactionApi* self, sbyte* objectName, AttributeSet* attributeSet)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ijz(TransactionApi* self, sbyte* objectName, sbyte* attribute)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void iki(TransactionApi* self, sbyte* functionName, sbyte* targetFunction, sbyte* parameterLinked, sbyte* resultParameter)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ikl(TransactionApi* self, sbyte* targetFunction, sbyte* parameterLinked)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ikg(TransactionApi* self, sbyte* materialName, int width, int height, MDLDistillerData* mdlDistiller)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ikv(TransactionApi* self, sbyte* meshName)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void iks(TransactionApi* self, sbyte* meshName, bool displacable)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ikt(TransactionApi* self, sbyte* meshName, float maxEdgeLength)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ilc(TransactionApi* self, sbyte* groupName, sbyte* instanceName)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ild(TransactionApi* self, sbyte* groupName, sbyte* instanceName)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void ili(TransactionApi* self, sbyte* filename, sbyte* worldName, sbyte* cameraInstanceName, sbyte* optionsName)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static AttributeSet* gue(AttributeSet* self, int count)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void gub(AttributeSet* self, sbyte* name, eAttributeType type, void* value)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void* gqt(eAttributeType type, void* value)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static void* gtn(AttributeSet* self, uint flags)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }

    internal static MDLDistillerData* gug(MDLDistillerData* self)
    {
        throw new NotImplementedException("Scene edits through transactions, attribute sets, MDL distilling, scene export (jobs 7 to 9)");
    }
}
