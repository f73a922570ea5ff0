/*
 * Ensures the folder for a given path exists, returning true when it exists or was created, and
 * false on null or empty input or on any exception.
 */
using System;
using System.Linq;

namespace FxPlayer
{
    public class FileOperation
    {

        /// <summary>
        /// 创建文件目录，如果文件则去掉文件名
        /// </summary>
        public static bool CreateDirectory(string path)
        {
            bool flag = false;
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    if (path.Contains('.'))
                    {
                        // A path containing a dot is cut at its last backslash, so D:\img\a.jpg
                        // becomes D:\img. A dotted path with no backslash makes Substring throw,
                        // which the catch turns into false.
                        path = path.Substring(0, path.LastIndexOf('\\'));
                    }
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }
                    flag = true;
                }
                catch (Exception)
                {
                    flag = false;
                }
            }
            return flag;
        }

    }
}
