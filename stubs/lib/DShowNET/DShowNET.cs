// Stand-in for the DirectShowNET interop library (the DirectShow filter graph used for playback).
// FilterGraph reads the clip's length with ffprobe and keeps a clock for the position; at the end
// of the clip it queues EC_COMPLETE and sends the notify message to the window given to
// SetNotifyWindow. No picture is drawn.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DShowNET
{
    public enum DsEvCode
    {
        Complete = 0x01
    }

    public class DsHlp
    {
        public const int OAFALSE = 0;
        public const int S_OK = 0;
    }

    public interface IGraphBuilder
    {
        int RenderFile(string lpcwstrFile, string lpcwstrPlayList);
    }

    public interface IMediaControl
    {
        int Run();
        int Pause();
        int StopWhenReady();
    }

    public interface IMediaEventEx
    {
        int GetEvent(out DsEvCode lEventCode, out int lParam1, out int lParam2, int msTimeout);
        int FreeEventParams(DsEvCode lEvCode, int lParam1, int lParam2);
        int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData);
    }

    public interface IMediaPosition
    {
        int get_StopTime(out double pllTime);
        int get_CurrentPosition(out double pllTime);
        int put_CurrentPosition(double llTime);
    }

    public interface IVideoWindow
    {
        int put_Visible(int visible);
        int get_Visible(out int visible);
        int put_Owner(IntPtr owner);
        int put_WindowStyle(int windowStyle);
        int SetWindowPosition(int left, int top, int width, int height);
    }

    public interface IVideoFrameStep
    {
        int CanStep(int bMultiple, object pStepObject);
    }

    public interface IBasicVideo2
    {
    }

    public interface IBasicAudio
    {
    }

    public class FilterGraph : IGraphBuilder, IMediaControl, IMediaEventEx, IMediaPosition, IVideoWindow, IVideoFrameStep, IBasicVideo2, IBasicAudio
    {
        private const int S_FALSE = 1;
        private const int E_ABORT = unchecked((int)0x80004004);
        private const int VFW_E_NOT_FOUND = unchecked((int)0x80040216);
        private const int VFW_E_UNSUPPORTED_STREAM = unchecked((int)0x8004022F);

        private static readonly MethodInfo s_wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        private readonly object m_lock = new object();
        private readonly Queue<DsEvCode> m_events = new Queue<DsEvCode>();
        private readonly Stopwatch m_clock = new Stopwatch();
        private System.Threading.Timer m_endTimer;
        private double m_stopTime;
        private double m_startPosition;
        private IntPtr m_notifyWindow;
        private int m_notifyMessage;
        private int m_visible = -1;

        public int RenderFile(string lpcwstrFile, string lpcwstrPlayList)
        {
            if (!System.IO.File.Exists(lpcwstrFile))
                return VFW_E_NOT_FOUND;

            m_stopTime = NorveBex.Capture.Core.Ffmpeg.Duration(lpcwstrFile);
            return m_stopTime > 0 ? DsHlp.S_OK : VFW_E_UNSUPPORTED_STREAM;
        }

        private double Position
        {
            get { return Math.Min(m_stopTime, m_startPosition + m_clock.Elapsed.TotalSeconds); }
        }

        public int Run()
        {
            lock (m_lock)
            {
                if (!m_clock.IsRunning)
                {
                    m_clock.Start();
                    ScheduleEnd();
                }
            }
            return DsHlp.S_OK;
        }

        public int Pause()
        {
            Halt();
            return DsHlp.S_OK;
        }

        public int StopWhenReady()
        {
            Halt();
            return DsHlp.S_OK;
        }

        private void Halt()
        {
            lock (m_lock)
            {
                m_startPosition = Position;
                m_clock.Reset();
                ScheduleEnd();
            }
        }

        /// <summary>Sets the timer for the end of the clip while the clock runs, else clears it.</summary>
        private void ScheduleEnd()
        {
            if (m_endTimer != null)
                m_endTimer.Dispose();
            m_endTimer = null;

            if (m_clock.IsRunning)
                m_endTimer = new System.Threading.Timer(ClipEnded, null, (long)Math.Max(0, (m_stopTime - Position) * 1000), Timeout.Infinite);
        }

        private void ClipEnded(object state)
        {
            IntPtr hwnd;
            lock (m_lock)
            {
                // the timer may run a little early: the clip is at its end now
                m_startPosition = m_stopTime;
                if (m_clock.IsRunning)
                    m_clock.Restart();
                m_events.Enqueue(DsEvCode.Complete);
                hwnd = m_notifyWindow;
            }

            Control window = (hwnd == IntPtr.Zero) ? null : Control.FromHandle(hwnd);
            if (window == null || !window.IsHandleCreated)
                return;

            int msg = m_notifyMessage;
            window.BeginInvoke((MethodInvoker)delegate
            {
                // WndProc is called directly with lParam zero; DirectShow posts the message with
                // lInstanceData as lParam, which this stub ignores.
                s_wndProc.Invoke(window, new object[] { Message.Create(hwnd, msg, IntPtr.Zero, IntPtr.Zero) });
            });
        }

        /// <summary>
        /// msTimeout is ignored and it returns at once; DirectShow waits up to msTimeout for an
        /// event before giving E_ABORT.
        /// </summary>
        public int GetEvent(out DsEvCode lEventCode, out int lParam1, out int lParam2, int msTimeout)
        {
            lParam1 = lParam2 = 0;
            lock (m_lock)
            {
                lEventCode = (m_events.Count > 0) ? m_events.Dequeue() : 0;
                return (lEventCode == 0) ? E_ABORT : DsHlp.S_OK;
            }
        }

        public int FreeEventParams(DsEvCode lEvCode, int lParam1, int lParam2)
        {
            return DsHlp.S_OK;
        }

        public int SetNotifyWindow(IntPtr hwnd, int lMsg, IntPtr lInstanceData)
        {
            lock (m_lock)
            {
                m_notifyWindow = hwnd;
                m_notifyMessage = lMsg;
            }
            return DsHlp.S_OK;
        }

        public int get_StopTime(out double pllTime)
        {
            pllTime = m_stopTime;
            return DsHlp.S_OK;
        }

        public int get_CurrentPosition(out double pllTime)
        {
            lock (m_lock)
                pllTime = Position;
            return DsHlp.S_OK;
        }

        public int put_CurrentPosition(double llTime)
        {
            lock (m_lock)
            {
                m_startPosition = Math.Max(0, Math.Min(m_stopTime, llTime));
                if (m_clock.IsRunning)
                    m_clock.Restart();
                ScheduleEnd();
            }
            return DsHlp.S_OK;
        }

        public int put_Visible(int visible)
        {
            m_visible = visible;
            return DsHlp.S_OK;
        }

        public int get_Visible(out int visible)
        {
            visible = m_visible;
            return DsHlp.S_OK;
        }

        /// <summary>
        /// Does nothing, as no video window exists; DirectShow would parent the video window to
        /// this handle.
        /// </summary>
        public int put_Owner(IntPtr owner)
        {
            return DsHlp.S_OK;
        }

        public int put_WindowStyle(int windowStyle)
        {
            return DsHlp.S_OK;
        }

        public int SetWindowPosition(int left, int top, int width, int height)
        {
            return DsHlp.S_OK;
        }

        /// <summary>The stand-in renders no frames, so it can't step.</summary>
        public int CanStep(int bMultiple, object pStepObject)
        {
            return S_FALSE;
        }
    }
}
