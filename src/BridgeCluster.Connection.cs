/*
 * Opens one test connection to a bridge server with the cluster's address and token, keeping it
 * until Disconnect and releasing any earlier one first.
 */
using System;
using System.Runtime.InteropServices;
using mi.Core;

unsafe partial class BridgeCluster
{
    /// <summary>
    /// What the last successful connection test opened, held until Disconnect.
    /// </summary>
    private mi.bridge.IBridge_connection* connection;

    private uint TestAdhocConnection()
    {
        // The old connection is released first, since the field is overwritten below.
        Disconnect();
        mi.bridge.IIray_bridge_client* client = Api.BridgeClient();
        IntPtr address = Marshal.StringToHGlobalAnsi(_address);
        IntPtr token = Marshal.StringToHGlobalAnsi(_token);
        mi.bridge.IBridge_connection* opened;
        int result = mi.bridge.IIray_bridge_client.test_connection(client, (sbyte*)address, (sbyte*)token, &opened);
        connection = opened;
        Marshal.FreeHGlobal(token);
        Marshal.FreeHGlobal(address);
        IInterface.release((IInterface*)client);
        // A negative result becomes a large unsigned value: -1 turns into 4294967295.
        return (uint)result;
    }

    private void Disconnect()
    {
        if (connection != null)
        {
            IInterface.release((IInterface*)connection);
            connection = null;
        }
    }
}
