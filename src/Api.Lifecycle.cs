using System;
using Rendering2.Core;
using Rendering2.neuraylib;

public unsafe partial class Api
{
    public static void InitializeNeuray()
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }

    public static void AddShaderPath(sbyte* shaderSearchPath)
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }

    public static void Start(bool blocking)
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }

    public static void LoadShaders()
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }

    public static void Shutdown()
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }
}

internal unsafe partial class Module1
{
    internal static INeuray* aqm;
    internal static IImage_api* aqi;
    internal static IFactory* aqj;
    internal static bool AllowLeaks;

    internal static Rendering2.bridge.IIray_bridge_client* gam(INeuray* neuray)
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }

    internal static Rendering2.bridge.IBridge_client* gan(INeuray* neuray)
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }

    internal static IInterface* iio(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }

    internal static IInterface* kxw(IInterface* self, InterfaceId* interface_id)
    {
        throw new NotImplementedException("Iray stand-in and engine lifecycle (jobs 1 and 2)");
    }
}
