// Stand-in for the native VNC viewer SDK, which is not available: the viewer's events, key sending and the
// enums the remote desktop window uses. The viewer panel of AmtKVMWrapper.cs connects it to the device stand-in.
using System;
using System.Drawing;

namespace RealVNC.VNCViewerSDK
{
    /// <summary>
    /// Status that a viewer reports when its session ends.
    /// </summary>
    public enum VNCViewerStatus
    {
        Disconnected,
        Connected
    }

    /// <summary>
    /// Kind of key event sent to the server.
    /// </summary>
    public enum VNCKeyEventType
    {
        Press,
        Release
    }

    /// <summary>
    /// Pixel formats that a viewer can ask of the server.
    /// </summary>
    public enum ViewerPixelFormat
    {
        FullColor = 135174,
        Colors32768 = 135173,
        Colors256 = 198659
    }

    /// <summary>
    /// The server's own pixel format, as it reports it at session start.
    /// </summary>
    public class VNCPixelFormat
    {
    }

    public delegate void VNCServerInitCallback(IVNCViewerEvents sender, Size desktopSize, string desktopName, VNCPixelFormat serverNativePixelFormat);
    public delegate void VNCStatusCallback(IVNCViewerEvents sender, VNCViewerStatus status, string closeReason);
    public delegate void VNCCredentialsCallback(IVNCViewerEvents sender, bool usernameRequired, out string username, bool passwordRequired, out string password);
    public delegate void VNCDesktopResizeCallback(IVNCViewerEvents sender, Size size);

    /// <summary>
    /// Events of a viewer session.
    /// </summary>
    public interface IVNCViewerEvents
    {
        event VNCServerInitCallback OnServerInitCallback;
        event VNCStatusCallback OnStatusCallback;
        event VNCCredentialsCallback OnCredentialsCallback;
        event VNCDesktopResizeCallback OnDesktopResizeCallback;
    }

    /// <summary>
    /// A viewer: raises the session events and sends key events to the server it is connected to.
    /// </summary>
    public class VNCViewer : IVNCViewerEvents
    {
        public event VNCServerInitCallback OnServerInitCallback;
        public event VNCStatusCallback OnStatusCallback;
        public event VNCCredentialsCallback OnCredentialsCallback;
        public event VNCDesktopResizeCallback OnDesktopResizeCallback;

        /// <summary>
        /// Where key events go while a session is open; null when there is none.
        /// </summary>
        internal Action<VNCKeyEventType, uint> KeySink;

        /// <summary>
        /// Sends a key press or release (an X key symbol) to the server; does nothing without a session.
        /// </summary>
        public void SendKeyEvent(VNCKeyEventType type, uint keySymbol)
        {
            Action<VNCKeyEventType, uint> sink = KeySink;
            if (sink != null) sink(type, keySymbol);
        }

        internal void ServerInit(Size desktopSize, string desktopName)
        {
            if (OnServerInitCallback != null) OnServerInitCallback(this, desktopSize, desktopName, new VNCPixelFormat());
            if (OnDesktopResizeCallback != null) OnDesktopResizeCallback(this, desktopSize);
        }

        internal void Status(VNCViewerStatus status, string closeReason)
        {
            if (OnStatusCallback != null) OnStatusCallback(this, status, closeReason);
        }

        /// <summary>
        /// Asks the owner for the password that the server wants; null when nobody answers.
        /// </summary>
        internal string AskPassword()
        {
            string username, password = null;
            if (OnCredentialsCallback != null) OnCredentialsCallback(this, false, out username, true, out password);
            return password;
        }
    }

    /// <summary>
    /// Helpers of the SDK.
    /// </summary>
    public static class VNCViewerSDK
    {
        /// <summary>
        /// The X key symbol of a Windows virtual key code for the special keys; 0 for others.
        /// </summary>
        public static uint SpecialKeyToXKeySymbol(uint key)
        {
            switch (key)
            {
                case 0x11: return 0xffe3; // Control -> Control_L
                case 0x12: return 0xffe9; // Menu -> Alt_L
                case 0x2e: return 0xffff; // Delete -> Delete
                default: return 0;
            }
        }
    }
}
