// Replacement for the maker's shared library (renderer and cluster contracts): only the members
// that this project's classes implement or call.
using System;
using System.Collections.Generic;
using Daldarix.Common.Base.Renderer;

namespace Daldarix.Common.Base.Renderer
{
    public enum ClusterStatus
    {
        Error,
        Online
    }

    public class LogEventArgs : EventArgs
    {
    }

    public class RenderProgressEventArgs : EventArgs
    {
        public enum ProgressEnum
        {
            Progress
        }

        public RenderProgressEventArgs(ProgressEnum kind, double value)
        {
            Kind = kind;
            Value = value;
        }

        public ProgressEnum Kind { get; }
        public double Value { get; }
    }
}

namespace Daldarix.Common.Interfaces.Iray
{
    public interface IClusterManager : IDisposable
    {
        event EventHandler<LogEventArgs> LogMessage;
        ICluster CreateBridgeConnection(string address, string token);
    }

    public interface ICluster : IDisposable
    {
        bool IsVca { get; }
        ClusterStatus Status { get; }
        event EventHandler<EventArgs> StatusChanged;
        event EventHandler<LogEventArgs> LogMessage;
        IEnumerable<IClusterNode> GetNodes();
        void CheckStatus();
    }

    public interface IVcaCluster : ICluster
    {
        event EventHandler<EventArgs> NodePoolChanged;
    }

    public interface IClusterNode : IDisposable
    {
    }

    public interface IMdlImporter : IDisposable
    {
    }
}
