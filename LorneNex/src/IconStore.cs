/*
 * Caches images by a caller-given id so each icon is fetched once. On the first request for an id,
 * the url is downloaded with the current user's network credentials and decoded. It is read as an
 * icon when the url ends in ".ico" and as a bitmap otherwise. If that fails, the file name is
 * looked up among the embedded resources. When both fail, nothing is cached and null is returned,
 * so the next call for that id tries again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace LorneNex
{
    public static class IconStore
    {
        /// <summary>
        /// Keyed by id only: once an id is cached, later calls return that image whatever url they
        /// pass.
        /// </summary>
        private static Dictionary<string, System.Drawing.Image> data = new Dictionary<string, System.Drawing.Image>();

        public static System.Drawing.Image GetIcon(string id, string url)
        {
            if(!data.ContainsKey(id))
            {
                using (WebClient client = new WebClient())
                {
                    client.Credentials = CredentialCache.DefaultNetworkCredentials;
                    
                    try
                    {
                        byte[] bytes = client.DownloadData(url);

                        // Left open because a Bitmap built from a stream needs that stream for as
                        // long as the Bitmap lives.
                        MemoryStream ms = new MemoryStream(bytes, true);

                        Bitmap bitmap = null;
                        
                        // The match is case-sensitive, so ".ICO" goes to the Bitmap path.
                        if (url.EndsWith(".ico"))
                        {
                            using (System.Drawing.Icon icon = new System.Drawing.Icon(ms))
                                bitmap = icon.ToBitmap();
                        }
                        else
                        {
                            bitmap = new Bitmap(ms);
                        }

                        data.Add(id, bitmap);
                    }
                    catch (Exception){
                        // If the download or decode fails, the file name after the last '/' is
                        // looked up as an embedded resource. For ".../img/save.png" this looks for
                        // "LorneNex.res.images.save.png".
                        try
                        {
                            //Try to load from resources folder
                            string localUrl = url.Remove(0, url.LastIndexOf('/') + 1);

                            // Returns null when no such resource exists; decoding then throws and
                            // the empty catch below swallows it.
                            Stream stream = Assembly.GetExecutingAssembly()
                                  .GetManifestResourceStream($"LorneNex.res.images.{localUrl}");

                            Bitmap bitmap = null;

                            if (url.EndsWith(".ico"))
                            {
                                using (System.Drawing.Icon icon = new System.Drawing.Icon(stream))
                                    bitmap = icon.ToBitmap();
                            }
                            else
                            {
                                bitmap = new Bitmap(stream);
                            }

                            data.Add(id, bitmap);

                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }

            if(!data.ContainsKey(id))
            {
                return null;
            }

            return data[id];
        }
    }
}
