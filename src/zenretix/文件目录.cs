/*
 * Static helpers wrap System.IO, Process and one Kernel32 call to list, search, run, move, copy,
 * delete, read and write files and directories. The methods keep no shared state and can be called
 * in any order. The recursive listing methods call themselves once per subdirectory, and a missing
 * directory returns an empty list. The read and write helpers share one path rule: a leading
 * backslash makes the path relative to the application base directory. 文件_删除 is the only instance
 * method; the rest are static.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
namespace zenretix
{
    public class 文件目录
    {

        #region 关闭句柄API
        /// <summary>
        /// SetLastError = true means that after a failed call, Marshal.GetLastWin32Error returns
        /// the Win32 error code for this call.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Auto, SetLastError = true)]//引入"Kernel32.dll"含CloseHandle函数API
        public static extern bool CloseHandle(IntPtr handle);//声明CloseHandle函数
        #endregion

        #region 获取目录下的所有文件
        /// <summary>
        /// Walks the tree depth first, so each directory's own files come before the files of its
        /// subdirectories. For example, root/a.txt and root/sub/b.txt give [root/a.txt,
        /// root/sub/b.txt].
        /// </summary>
        public static List<string> 文件_获取目录下的所有文件(string path)
        {
            List<string> li = new List<string>();
            // A missing path yields an empty list instead of an exception, and this check also
            // ends the recursion.
            if (!Directory.Exists(path))
            {
                return li;
            }
            foreach (string str in Directory.GetFiles(path))
            {
                li.Add(str);
            }
            foreach (string p in Directory.GetDirectories(path))
            {
                li.AddRange(文件_获取目录下的所有文件(p));
            }
            return li;
        }

        /// <summary>
        /// The search pattern filters only the files that are collected, and every subdirectory is
        /// still entered whatever its name.
        /// </summary>
        public static List<string> 文件_获取目录下的所有文件(string path, string searchPattern)
        {
            List<string> li = new List<string>();
            if (!Directory.Exists(path))
            {
                return li;
            }
            foreach (string str in Directory.GetFiles(path, searchPattern))
            {
                li.Add(str);
            }
            foreach (string p in Directory.GetDirectories(path))
            {
                li.AddRange(文件_获取目录下的所有文件(p, searchPattern));
            }
            return li;
        }

        /// <summary>
        /// Uses the same depth-first order and empty-list rule as the one-argument overload,
        /// recursing through itself.
        /// </summary>
        public static List<string> 文件_获取目录下的所有文件2(string path)
        {
            List<string> li = new List<string>();
            if (!Directory.Exists(path))
            {
                return li;
            }
            foreach (string str in Directory.GetFiles(path))
            {
                li.Add(str);
            }
            foreach (string p in Directory.GetDirectories(path))
            {
                li.AddRange(文件_获取目录下的所有文件2(p));
            }
            return li;
        }
        
        /// <summary>
        /// 查找指定路径下符合搜索模式的文件
        /// </summary>
        public static string[] 文件_文件搜索(string path,string searchPattern)
        {
            // Searches only the top level of path, and Directory.GetFiles throws if path does not
            // exist.
            return Directory.GetFiles(path, searchPattern);
        }
        /// <summary>
        /// 判断文件的存在性
        /// </summary>
        public static bool 文件_文件是否存在(string path)
        {
            // File.Exists returns false, not an exception, for a directory, a null or invalid
            // path, or a path the caller cannot access.
            if(File.Exists(path))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 打开文件
        /// <summary>
        /// Returns true once the process has started, without waiting for it. Any start failure is
        /// written to the console and turned into false.
        /// </summary>
        public static bool 文件_运行(string Path)
        {
            try
            {
                Process pro = new Process();
                pro.StartInfo.FileName = Path;
                pro.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        public static bool 文件_运行带参数(string Path, string Flag)
        {
            try
            {
                Process pro = new Process();
                pro.StartInfo.FileName = Path;
                //带参数调用其他程序
                pro.StartInfo.Arguments = Flag;
                // Flag is passed to the program as its whole command line, without extra quoting.
                pro.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region 关闭文件
        public static void 文件_关闭(IntPtr hwd)
        {
            // Only the handle value is passed to Kernel32, and the caller must not use hwd again
            // after this call.
            CloseHandle(hwd);
        }
        #endregion

        #region 移动文件
        /// <summary>  
        /// 移动文件  
        /// </summary>  
        /// <param name="dirPath">文件所在目录</param>  
        /// <param name="tarPath">要把文件移动到的目录</param>  
        /// <param name="name">文件名称</param>  
        public static void 文件_移动(string dirPath, string tarPath, string name)
        {
            // Flage becomes true only when a file named name exists directly inside dirPath;
            // otherwise a message is printed and nothing is moved.
            bool Flage = false;
            string[] str = Directory.GetFileSystemEntries(dirPath);
            foreach (string s in str)
            {
                if (File.Exists(dirPath + Path.DirectorySeparatorChar + name))
                {
                    Flage = true;
                    break;
                }
            }
            if (Flage == false)
            {
                Console.WriteLine("目标文件 " + name + " 不存在");
                return;
            }
            // The two-argument File.Move throws if tarPath already holds a file of that name or if
            // tarPath does not exist.
            File.Move(dirPath + Path.DirectorySeparatorChar + name, tarPath + Path.DirectorySeparatorChar + name);
        }
        #endregion

        #region 复制文件
        /// <summary>  
        /// 复制文件  
        /// </summary>  
        /// <param name="dirPath">文件所在目录</param>  
        /// <param name="tarPath">要把文件复制到的目录</param>  
        /// <param name="name">文件名称</param>  
        public static void 文件_复制(string dirPath, string tarPath, string name)
        {
            bool Flage = false;
            String[] str = Directory.GetFileSystemEntries(dirPath);
            foreach (String s in str)
            {
                if (File.Exists(dirPath + Path.DirectorySeparatorChar + name))
                {
                    Flage = true;
                    break;
                }
            }
            if (Flage == false)
            {
                Console.WriteLine("目标文件 " + name + " 不存在");
                return;
            }
            // The two-argument File.Copy does not overwrite, so it throws if the target file
            // already exists.
            File.Copy(dirPath + Path.DirectorySeparatorChar + name, tarPath + Path.DirectorySeparatorChar + name);
        }
        #endregion

        #region 删除文件
        /// <summary>  
        /// 删除文件  
        /// </summary>  
        /// <param name="filepath">要清空的目录，其下所有文件和子目录都会被删除</param>  
        public void 文件_删除(string filepath)
        {
            // Empties the directory but keeps filepath itself. It throws if filepath does not
            // exist.
            DirectoryInfo Dir = new DirectoryInfo(filepath);
            foreach (FileSystemInfo item in Dir.GetFileSystemInfos())
            {
                if (item is DirectoryInfo)
                {
                    DirectoryInfo subdir = new DirectoryInfo(item.FullName);
                    // Delete(true) removes the subdirectory with all of its contents.
                    subdir.Delete(true); //删除子目录及文件
                }
                else
                {
                    File.Delete(item.FullName); //删除指定文件
                }
            }
        }
        #endregion

        #region 文件读入
        /// <summary>  
        /// 文件读入  
        /// </summary>  
        /// <param name="path">文件路径，以"\"开头的文件路径为运行目录的相对路径</param>
        /// <returns>文本内容</returns> 
        public static string 文件_文件读入(string path)
        {
            // path must have at least one character, because Substring(0, 1) runs before the try
            // block.
            string fileName = path;

            //文件路径以\开头是相对路径
            if (path.Substring(0, 1) == "\\")
            {
                // For example, "\cfg\a.txt" becomes BaseDirectory combined with "cfg" and "a.txt",
                // joined by the platform's separator.
                fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Substring(1).Replace('\\', Path.DirectorySeparatorChar));
            }

            string Content = "";
            try
            {
                if (File.Exists(fileName))
                {
                    // The encoding comes from FileEncoding.EncodingType.GetType for this file and
                    // is passed to ReadAllText.
                    Content = File.ReadAllText(fileName, zenretix.FileEncoding.EncodingType.GetType(fileName));
                }
            }
            catch (Exception)
            {

            }
            // Returns an empty string when the file is missing or reading fails, so the caller
            // cannot tell these cases from an empty file.
            return Content;
        }
        #endregion

        #region 文件写出
        /// <summary>  
        /// 文件写出  
        /// </summary>
        /// <param name="str">要写入的文本内容</param>
        /// <param name="path">文件路径，以"\"开头的文件路径为运行目录的相对路径</param>
        /// <param name="encoding">编码，如Encoding.UTF8</param>
        public static void 文件_文件写出(string str, string path, Encoding encoding)
        {
            string fileName = path;
            // Resolves the path by the same leading-backslash rule as 文件_文件读入.
            if (path.Substring(0, 1) == "\\")
            {
                fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Substring(1).Replace('\\', Path.DirectorySeparatorChar));
            }

            try
            {
                FileStream FileStreamObj;                 //定义文件流变量    
                // FileMode.Create makes a new file or truncates an existing one, so earlier
                // content is replaced, not appended to.
                FileStreamObj = new FileStream(fileName, FileMode.Create);
                StreamWriter SWObj = new StreamWriter(FileStreamObj, encoding);
                SWObj.Write(str);                      //写入文本内容
                SWObj.Flush();
                // The writer is closed before the stream it wraps.
                SWObj.Close();

                FileStreamObj.Close();
            }
            catch (Exception)
            {
                // Exceptions reach the caller unchanged.
                throw;
            }
        }
        #endregion

        #region 文件夹操作
        #region 创建文件夹
        /// <summary>  
        /// 创建文件夹  
        /// </summary>  
        /// <param name="path">要创建的文件夹目录</param>  
        public static void 目录_创建目录(string path)
        {
            // Creates any missing parent directories too, and does nothing if the directory
            // already exists.
            Directory.CreateDirectory(path);
        }
        #endregion

        #region 取目录组
        /// <summary>
        /// 读取运行目录下的根文件组
        /// </summary>
        public static DirectoryInfo[] 目录_取目录组(string path)
        {
            //读取运行目录下的根文件组
            DirectoryInfo root = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dat"));
            // Lists the subdirectories of the "dat" folder under the application base directory.
            return root.GetDirectories();
        }
        #endregion

        #region 获取子目录
        /// <summary>
        /// 获取指定目录下的根文件
        /// </summary>
        public static string 目录_获取子目录(string path)
        {
            String dirList = "";
            string[] dirs = Directory.GetDirectories(path);
            foreach (string dir in dirs)
            {
                // Each full subdirectory path is followed by "\r\n", so two subdirectories x and y
                // give "path\x\r\npath\y\r\n". No subdirectories gives an empty string.
                dirList = dirList + dir + "\r\n";
            }
            return dirList;
        }
        #endregion

        #region 取运行目录
        /// <summary>
        /// 获取当前文件的运行的目录
        /// </summary>
        /// <returns></returns>
        public static string 目录_取运行目录()
        {
            // This is the application base directory, which can differ from the process's current
            // working directory.
            return AppDomain.CurrentDomain.BaseDirectory;
        }
        #endregion
        #endregion
    }
}
