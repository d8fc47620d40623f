// Stand-in for SharePoint's farm: maps URLs to folders and IDs. A URL http://HOST/PATH stands for
// the folder HOST/PATH under the current directory, and an object's ID is made from its URL.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// Resolves the stand-in's URLs to local folders and files.
    /// </summary>
    internal static class SPFarm
    {
        /// <summary>
        /// Returns the URL without a trailing slash, or throws when nothing stands at it.
        /// </summary>
        /// <param name="url">The absolute URL.</param>
        internal static string Require(string url)
        {
            url = url.TrimEnd('/');
            string path = LocalPath(url);
            if (!File.Exists(path) && !Directory.Exists(path))
                throw new FileNotFoundException("Nothing exists at " + url + ".", url);

            return url;
        }

        /// <summary>
        /// Gets the full local path that stands for the URL.
        /// </summary>
        /// <param name="url">The absolute URL.</param>
        internal static string LocalPath(string url)
        {
            Uri uri = new Uri(url);
            return Path.GetFullPath(uri.Host + Uri.UnescapeDataString(uri.AbsolutePath).TrimEnd('/'));
        }

        /// <summary>
        /// Gets the ID of the object at the URL: the same URL always gives the same ID.
        /// </summary>
        /// <param name="url">The absolute URL.</param>
        internal static Guid IdOf(string url)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(url.TrimEnd('/').ToLowerInvariant())));
            }
        }
    }
}
