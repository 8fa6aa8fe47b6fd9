// Stand-in for the DESCombine library of the DirectShow.NET samples (DirectShow Editing Services
// rendering of clips into one file). Rendering hands on to Debian's ffmpeg; Completed is raised
// when it has finished.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DirectShowLib;
using NorveBex.Capture.Core;

namespace DESCombineLib
{
    public interface IDESCombineCB
    {
    }

    public class DESCombine : IDisposable
    {
        private readonly string m_format;
        private readonly List<string> m_inputs = new List<string>();
        private string m_output;
        private Process m_render;

        public event EventHandler Completed;

        public DESCombine(double fps, short bitCount, int width, int height)
        {
            m_format = " -r " + Ffmpeg.Num(fps) + " -s " + width + "x" + height + " -pix_fmt " + (bitCount == 32 ? "bgra" : "bgr24");
        }

        /// <summary>Adds a clip from start to end (in 100 ns units; -1 = to its end).</summary>
        public void AddAVFile(string sFileName, long lStart, long lEnd)
        {
            m_inputs.Add(" -ss " + Ffmpeg.Num(lStart / 1e7) + (lEnd < 0 ? "" : " -to " + Ffmpeg.Num(lEnd / 1e7)) + " -i " + Ffmpeg.Quote(sFileName));
        }

        /// <summary>An AVI file; without a compressor the video is written uncompressed.</summary>
        public void RenderToAVI(string sOutputFile, IBaseFilter ipVideoCompressor, IBaseFilter ipAudioCompressor, IDESCombineCB pVideoCallback, IDESCombineCB pAudioCallback)
        {
            CompressorFilter video = ipVideoCompressor as CompressorFilter;
            CompressorFilter audio = ipAudioCompressor as CompressorFilter;
            m_output = " -f avi -c:v " + (video == null ? "rawvideo" : video.Encoder) + " -c:a " + (audio == null ? "pcm_s16le" : audio.Encoder) + " " + Ffmpeg.Quote(sOutputFile);
        }

        public void StartRendering()
        {
            string concat = String.Empty;
            for (int i = 0; i < m_inputs.Count; i++)
                concat += "[" + i + ":v][" + i + ":a]";

            m_render = Ffmpeg.Start("ffmpeg", "-hide_banner -loglevel error -y" + String.Concat(m_inputs)
                + " -filter_complex \"" + concat + "concat=n=" + m_inputs.Count + ":v=1:a=1\"" + m_format + m_output);
            m_render.EnableRaisingEvents = true;
            m_render.Exited += delegate
            {
                if (Completed != null)
                    Completed(this, EventArgs.Empty);
            };
        }

        public void Dispose()
        {
            if (m_render != null)
                m_render.Dispose();
            m_render = null;
        }
    }
}
