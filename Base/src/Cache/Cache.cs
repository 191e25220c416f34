/*
 * Wraps the ASP.NET runtime cache with string keys and absolute expiry: add stores a value for a
 * fixed number of minutes, get reads it back or yields null, and clear removes it.
 */
using System;
using System.Web;

namespace Base.Cache
{
    /// <summary>
    /// 缓存
    /// </summary>
    public class Cache : IDisposable
    {
        /// <summary>
        /// 读取缓存，不存在时为null
        /// </summary>
        public object get(string key)
        {
            return HttpRuntime.Cache.Get(key);
        }
        /// <summary>
        /// 写入缓存
        /// </summary>
        /// <param name="minutes">保存的分钟数</param>
        public void add(string key, object value, int minutes)
        {
            // Null values are never stored, so a null from get means the key is missing or has
            // expired.
            if (value == null)
                return;
            HttpRuntime.Cache.Insert(key, value, null, DateTime.Now.AddMinutes(minutes), System.Web.Caching.Cache.NoSlidingExpiration);
        }
        /// <summary>
        /// 清除缓存
        /// </summary>
        public void clear(string key)
        {
            HttpRuntime.Cache.Remove(key);
        }
        public void Dispose()
        {
        }
    }
}
