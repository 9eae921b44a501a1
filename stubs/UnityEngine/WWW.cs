// Stand-in for the Unity engine: WWW downloads (file:// read from disk, http(s) with HttpClient) and the download cache.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Starts downloading at construction on a worker thread; a coroutine that yields it waits until isDone.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();
        static readonly Dictionary<string, byte[]> s_cache = new Dictionary<string, byte[]>();

        readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
        byte[] m_bytes;
        string m_error;
        volatile bool m_isDone;

        public WWW(string url) : this(url, null) { }

        WWW(string url, string cacheKey)
        {
            this.url = url;
            byte[] cached;
            lock (s_cache)
            {
                if (cacheKey != null && s_cache.TryGetValue(cacheKey, out cached))
                {
                    m_bytes = cached;
                    m_isDone = true;
                    return;
                }
            }
            Task.Run(() => Fetch(cacheKey));
        }

        /// <summary>A download kept by url and version: a second load of the same pair reuses the first one's bytes.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            // This cache lives only in the process's memory and is never written to disk, unlike
            // Unity's download cache, which keeps data between runs.
            return new WWW(url, version + " " + url);
        }

        public string url { get; private set; }
        public bool isDone { get { return m_isDone; } }
        /// <summary>
        /// This stub reports only 0 until the download is done, then 1. Unity's WWW reports
        /// fractional progress while downloading.
        /// </summary>
        public float progress { get { return m_isDone ? 1f : 0f; } }
        public string error { get { return m_isDone ? m_error : null; } }
        public byte[] bytes { get { return m_isDone && m_bytes != null ? m_bytes : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
        public override bool keepWaiting { get { return !m_isDone; } }

        public void Dispose() { m_cancel.Cancel(); }

        async Task Fetch(string cacheKey)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                    m_bytes = await File.ReadAllBytesAsync(uri.LocalPath, m_cancel.Token);
                else if (uri.Scheme == "http" || uri.Scheme == "https")
                {
                    using (HttpResponseMessage response = await s_http.GetAsync(uri, m_cancel.Token))
                    {
                        if (response.IsSuccessStatusCode) m_bytes = await response.Content.ReadAsByteArrayAsync(m_cancel.Token);
                        else m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else m_error = "Unsupported URL";
            }
            catch (Exception e)
            {
                m_error = e.Message;
            }
            if (m_error == null && cacheKey != null)
                lock (s_cache) s_cache[cacheKey] = m_bytes;
            m_isDone = true;
        }
    }

    public static class Caching
    {
        public static bool ready { get { return true; } }
    }
}
