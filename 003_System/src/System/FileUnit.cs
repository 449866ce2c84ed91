/*
 * Wraps System.IO calls for creating directories, splitting paths, copying, deleting and reading
 * or writing UTF-8 text, turning most failures into return values (false, an empty string, an
 * empty list or an error message) and logging some of them through LogUnit. The private Log method
 * appends timestamped lines to one file per day in a Log folder under the application base
 * directory. PayLog, OrderLog, ErrLog and HisLog pick subfolders, while Log(string) and WebLog
 * write to the Log folder itself. The write methods create their target directory before opening
 * the file, and CopyFile relies on CreateDir for the destination's directory.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.IO;

namespace System
{
    /// <summary>
    /// 文件操作工具类，主要用于判断文件目录是否存在，如果不存在则创建目录
    /// </summary>
    public class FileUnit
    {
        #region 文件管理
        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static bool CreateDir(string fullPath)
        {
            // true means the directory exists afterwards, whether it was already there or was just
            // created, with CreateDirectory also creating missing parent folders; any failure to
            // create it gives false instead of an exception.
            if (!Directory.Exists(fullPath))
            {
                try
                {
                    Directory.CreateDirectory(fullPath);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
                return true;

        }


        /// <summary>
        /// 获取文件路径的目录
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string GetDirectory(string fullPath)
        {
            // Returns the part before the last separator, so dir\a.txt gives dir; a bare file name
            // gives an empty string, which CopyFile checks for.
            return Path.GetDirectoryName(fullPath);

        }

        /// <summary>
        /// 获取文件路径的文件名称
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string GetFileName(string fullPath)
        {
            return Path.GetFileName(fullPath);
        }

        /// <summary>
        /// 获取路径的后缀名
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string GetFileExt(string fullPath)
        {
            // The extension includes its leading dot, so report.rdlc gives .rdlc; a name with no
            // extension gives an empty string.
            return Path.GetExtension(fullPath);

        }


        /// <summary>
        /// 获取文件名称(无后缀)
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public static string GetFileNameNoExt(string fullPath)
        {
            return Path.GetFileNameWithoutExtension(fullPath);

        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <returns></returns>
        public static string CopyFile(string sourceFileName, string destFileName)
        {
            try
            {
                // Returns an empty string on success and a message otherwise: for a missing
                // source, for a destination directory that could not be created, or from any
                // exception. File.Copy is called without overwrite, so an existing destination
                // file throws and its message is returned.
                if (File.Exists(sourceFileName))
                {
                    //拷贝文件之前要先判断文件所在的目录是否存在
                    string destDir = GetDirectory(destFileName);//取得目录
                    // An empty directory part means a bare file name, which File.Copy resolves
                    // against the current directory, so no directory has to be created.
                    bool iscreateDir = destDir == "" || CreateDir(destDir);//创建目录，无目录部分时为当前目录
                    if (iscreateDir)
                    {
                        File.Copy(sourceFileName, destFileName);
                    }
                    else
                    {
                        return "文件路径" + destFileName + "不正确!";
                    }

                }
                else
                {
                    return "文件路径" + sourceFileName + "不存在！";

                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        #endregion

        #region IO 文件路径
        /// <summary>
        /// 获取不含扩展名的文件路径。用于报表资源路径
        /// </summary>
        /// <param name="rptPath"></param>
        /// <returns></returns>
        public static string GetPathNoExt(string rptPath)
        {
            // Rejoins the directory and the name without its extension using a backslash, so
            // dir\report.rdlc gives dir\report.
            string dir = GetDirectory(rptPath);
            string filename = GetFileNameNoExt(rptPath);
            return dir + @"\" + filename;
        }
        #endregion

        #region txt文件读取
        /// <summary>
        /// Reads the whole file as UTF-8. A missing file and an I/O error are both logged and both
        /// return an empty string, the same result an empty file gives.
        /// </summary>
        public static string ReadtxtFile(string filename)
        {
            try
            {
                if (File.Exists(filename))
                {
                    using (StreamReader sr = new StreamReader(filename, Encoding.UTF8))
                    {
                        return sr.ReadToEnd();
                    }
                }
                else
                    LogUnit.Error(typeof(FileUnit), "no exists " + filename);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(FileUnit), ex.ToString());
            }
            return "";
        }

        /// <summary>
        /// Collects the lines without their terminators. A missing file returns an empty list
        /// without logging, and an error mid-read returns the lines read up to that point.
        /// </summary>
        public static List<string> ReadtxtLinesFile(string filename)
        {
            List<string> list = new List<string>();
            try
            {
                if (File.Exists(filename))
                {
                    using (StreamReader sr = new StreamReader(filename, Encoding.UTF8))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            list.Add(line);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(FileUnit), ex.ToString());
            }
            return list;
        }

        /// <summary>
        /// 写入，根据文件行
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="filename"></param>
        /// <param name="txtLines"></param>
        /// <returns></returns>
        public static bool WritetxtFileLine(string filepath, string filename, List<string> txtLines)
        {
            try
            {
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                // filepath and filename are joined by plain concatenation, so filepath must end
                // with a separator. Append is false, so an existing file is replaced, and
                // WriteLine also ends the last line with a newline.
                using (StreamWriter sw = new StreamWriter(filepath + filename, false, Encoding.UTF8))
                {
                    foreach (string txt in txtLines)
                    {
                        sw.WriteLine(txt);
                    }
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(FileUnit), ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// txt写入，根据文件文本
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="filename"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool WritetxtFile(string filepath, string filename, string text)
        {
            try
            {
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                // Follows the same path rule as WritetxtFileLine; the text is written as given,
                // with no newline added.
                using (StreamWriter sw = new StreamWriter(filepath + filename, false, Encoding.UTF8))
                {
                    sw.Write(text);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(FileUnit), ex.ToString());
                return false;
            }
            return true;
        }

        #endregion


        #region 日志文件写

        /// <summary>
        /// Read once, when the class is first used; every log path is built under this directory.
        /// </summary>
        private static readonly string AppFilepath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

        private static bool Log(string subfilepath, string logmessage)
        {
            try
            {
                // subfilepath must be empty or end with a backslash, because the daily file name
                // is appended directly, e.g. ErrLog\ yields Log\ErrLog\yyyyMMdd.txt.
                string filepath = AppFilepath + "Log\\" + subfilepath;
                if (!Directory.Exists(filepath))
                {
                    Directory.CreateDirectory(filepath);
                }
                // Append is true, so each call adds a line to that day's file; the line prefix
                // comes from DateTime.Now.ToString(), whose format follows the current culture.
                using (StreamWriter sw = new StreamWriter(filepath + DateTime.Now.ToString("yyyyMMdd") + ".txt", true, Encoding.UTF8))
                {
                    sw.WriteLine(DateTime.Now.ToString() + " : " + logmessage);
                    sw.Close();
                }
            }
            catch (Exception)
            {
                // Failures are swallowed here, and every public wrapper below ignores this return
                // value, so logging problems never reach callers.
                return false;
            }
            return true;
        }


        public static void PayLog(string log)
        {
            string subpath = "PayLog\\";
            Log(subpath, log);
        }
        public static void OrderLog(string log)
        {
            string subpath = "OrderLog\\";
            Log(subpath, log);
        }

        /// <summary>
        /// 一般日志
        /// </summary>
        public static void Log(string log)
        {
            string subpath = "";
            Log(subpath, log);
        }

        /// <summary>
        /// Web操作日志
        /// </summary>
        /// <param name="log"></param>
        public static void WebLog(string log)
        {
            // Shares the general log file with Log(string); web entries get no subfolder of their
            // own.
            Log(log);
        }

        public static void ErrLog(string log)
        {
            string subpath = "ErrLog\\";
            Log(subpath, log);
        }

        /// <summary>
        /// history主集成系统处理业务日志
        /// </summary>
        /// <param name="log"></param>
        public static void HisLog(string log)
        {
            string subpath = "HisLog\\";
            Log(subpath, log);
        }
        #endregion


        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool Exists(string path)
        {
            return File.Exists(path);
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="path"></param>
        public static void DeleteFile(string path)
        {
            try
            {
                // A missing path is logged as an error rather than thrown, and delete failures are
                // also logged and swallowed.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                else
                    LogUnit.Error(typeof(FileUnit), "路径不存在" + path);
            }
            catch (Exception ex)
            {
                LogUnit.Error(typeof(FileUnit), ex.ToString());
            }
        }

    }
}
