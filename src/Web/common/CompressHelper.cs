/*
 * Static helpers over the DotNetZip ZipFile class. They extract a zip archive from a stream or a
 * file path, and pack a list of files or a whole directory into a zip held in a MemoryStream. The
 * path-taking overloads build the archive through the MemoryStream overloads and then copy its
 * bytes to a file. Missing inputs and non-zip data are reported as plain Exception with a Chinese
 * message, and library errors are rethrown unchanged. A separate method reads the WinRAR install
 * path from the registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Text;
using Ionic.Zip;
using Microsoft.Win32;

namespace Web.common
{
    /// <summary>
    /// 文件压缩
    /// </summary>
    public class CompressHelper
    {
        #region rar

        /// <summary>
        /// 检测是否安装WinRar应用
        /// </summary>
        /// <returns></returns>
        public static string ExistsWinRar()
        {
            // Stays empty when the registry key is absent, so the result is an empty string rather
            // than null when WinRAR is not registered.
            string strPath = string.Empty;
            string reg = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\WinRAR.exe";
            // Opened read-only under HKLM; the App Paths key keeps the executable's full path in
            // its unnamed default value.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(reg);
            if (regKey != null)
            {
                strPath = regKey.GetValue("").ToString();
                regKey.Close();
            }

            return strPath;
        }

        /// <summary>
        /// 解压Rar文件
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Stream DepressRarFile(byte[] data)
        {
            return null;
        }

        /// <summary>
        /// 压缩Rar文件
        /// </summary>
        /// <param name="fileStream"></param>
        /// <returns></returns>
        public static Stream CompressRarFile(Stream[] fileStream)
        {
            return null;
        }

        #endregion rar

        #region zip

        /// <summary>
        /// 解压缩zip文件
        /// </summary>
        /// <param name="stream">文件流</param>
        /// <param name="extractPath">解压路径</param>
        /// <returns></returns>
        public static void DepressZipFile(Stream stream, string extractPath)
        {
            // The stream must be readable and seekable, because the zip check reads it and it is
            // then rewound to position 0 before extraction.
            try
            {
                //检查stream是否为zip文件
                if (!ZipFile.IsZipFile(stream, true))
                {
                    // Reached for data that is not a zip, or, because IsZipFile is asked to
                    // test-extract, when an entry fails that test.
                    throw new Exception("非Zip压缩文件");
                }
                //检查时已读过stream，回到开头再解压
                stream.Position = 0;

                //指定目录不存在则创建目录
                if (!Directory.Exists(extractPath))
                {
                    // CreateDirectory also creates any missing parent directories of extractPath.
                    Directory.CreateDirectory(extractPath);
                }

                //使用ZipFile类解压文件。
                using (ZipFile zipFile = ZipFile.Read(stream))
                {
                    // ZipFile.Read decodes entry names with the library's default encoding, unlike
                    // the file-path overload, which uses Encoding.Default.
                    zipFile.ExtractAll(extractPath);
                }
            }
            catch
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 解压zip文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="extractPath">解压路径</param>
        public static void DepressZipFile(string filePath, string extractPath)
        {
            try
            {
                // Checked up front so a missing archive gives a message that names the path.
                if (!File.Exists(filePath))
                {
                    throw new Exception("解压文件不存在:" + filePath);
                }

                //指定目录不存在则创建目录
                if (!Directory.Exists(extractPath))
                {
                    Directory.CreateDirectory(extractPath);
                }

                // Encoding.Default is the system ANSI code page, so entry names stored in that
                // code page decode correctly.
                using (ZipFile zipFile = new ZipFile(filePath, Encoding.Default))
                {
                    zipFile.ExtractAll(extractPath);
                    zipFile.Dispose();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 压缩多个文件
        /// </summary>
        /// <param name="compressedFilePath"></param>
        /// <returns></returns>
        public static MemoryStream CompressZipFiles(List<string> compressedFilePath)
        {
            // The returned stream belongs to the caller; ToArray, as used by the file-writing
            // overload, copies the whole buffer whatever its Position.
            MemoryStream outputStream = new MemoryStream();
            try
            {
                using (ZipFile zip = new ZipFile(Encoding.Default))
                {
                    //遍历压缩文件列表
                    compressedFilePath.ForEach(p =>
                        {
                            // A missing path throws out of the ForEach lambda before Save, so no
                            // archive is written to outputStream.
                            if (!File.Exists(p))
                            {
                                throw new Exception("压缩文件不存在:" + p);
                            }
                            zip.AddFile(p);
                        });
                    // Save must run while the ZipFile is open; returning inside the using disposes
                    // the ZipFile but not outputStream.
                    zip.Save(outputStream);
                    return outputStream;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 压缩多个文件
        /// </summary>
        /// <param name="compressedFilePath"></param>
        /// <param name="savedZipPath">压缩文件保存路径</param>
        public static void CompressZipFiles(List<string> compressedFilePath, string savedZipPath)
        {
            try
            {
                // FileMode.Create creates or truncates savedZipPath before the archive is built,
                // so a failure while building leaves an empty file there.
                using (FileStream sSaveStream = new FileStream(savedZipPath, FileMode.Create, FileAccess.ReadWrite))
                {
                    // The whole archive is built in memory first, so it must fit in memory before
                    // any byte reaches disk.
                    MemoryStream msStream = CompressZipFiles(compressedFilePath);
                    //保存压缩文件
                    byte[] byzip = msStream.ToArray();
                    sSaveStream.Write(byzip, 0, byzip.Length);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 压缩zip文件
        /// </summary>
        /// <param name="compressedDirectory"></param>
        /// <returns></returns>
        public static MemoryStream CompressZipDirectory(string compressedDirectory)
        {
            MemoryStream outputStream = new MemoryStream();
            try
            {
                if (!Directory.Exists(compressedDirectory))
                {
                    // Checked before any ZipFile is created, so an absent directory produces no
                    // archive.
                    throw new Exception("压缩文件路径不存在！");
                }

                using (ZipFile zip = new ZipFile(Encoding.Default))
                {
                    // AddDirectory adds the directory's contents, subfolders included, at the root
                    // of the archive.
                    zip.AddDirectory(compressedDirectory);
                    zip.Save(outputStream);
                    return outputStream;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 压缩zip文件
        /// </summary>
        /// <param name="compressedDirectory"></param>
        /// <param name="savedZipPath"></param>
        public static void CompressZipDirectory(string compressedDirectory, string savedZipPath)
        {
            try
            {
                // As with the file-list overload, the target file is created or truncated before
                // compression starts.
                using (FileStream sSaveStream = new FileStream(savedZipPath, FileMode.Create, FileAccess.ReadWrite))
                {
                    MemoryStream msStream = CompressZipDirectory(compressedDirectory);
                    //保存压缩文件
                    byte[] byzip = msStream.ToArray();
                    sSaveStream.Write(byzip, 0, byzip.Length);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 检查zip文件是否有效
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static bool CheckZipFileValid(Stream stream)
        {
            //检查stream是否为zip文件
            if (!ZipFile.IsZipFile(stream, true))
            {
                // The method never returns false: failure always throws. The stream is left where
                // the check stopped reading, so a caller must rewind it before reuse.
                throw new Exception("非Zip文件！");
            }
            return true;
        }

        /// <summary>
        /// 检查zip文件是否有效
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool CheckZipFileValid(string filePath)
        {
            //检查文件是否为zip文件
            if (!ZipFile.IsZipFile(filePath, true))
            {
                // The file form also test-extracts each entry, so it reads the whole archive
                // before returning true.
                throw new Exception("非Zip文件！");
            }
            return true;
        }

        #endregion zip
    }
}
