/*
 * Small Windows helpers for files: checking whether a file can be opened exclusively, opening a
 * file or its folder through the shell or Explorer, and turning a byte count into a readable size
 * string. The methods are static and share no state.
 */
using System;
using System.IO;
using System.Diagnostics;

internal sealed class FileUtilities
{
    internal static bool IsFileLocked(FileInfo filedir)
    {
        if (filedir.Exists)
        {
            if (!filedir.IsReadOnly)
            {
                // A file counts as locked when an exclusive read-write open throws IOException;
                // other exceptions are not caught and reach the caller.
                FileStream fileStream = null;
                try
                {
                    fileStream = filedir.Open(System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
                }
                catch (System.IO.IOException)
                {
                    return true;
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
                return false;
            }
            // Read-only files are reported as locked without an open attempt, while a missing file
            // is reported as not locked.
            return true;
        }
        else
        {
            return false;
        }
    }

    internal static void OpenFileWithShell(string path)
    {
        if (File.Exists(path))
        {
            Process process = new Process();
            process.StartInfo.FileName = path;
            // Shell execution opens the file in the program associated with its type; nothing
            // happens if the path does not exist.
            process.StartInfo.UseShellExecute = true;
            process.Start();
        }
    }

    /// <summary>
    /// 转换文件大小
    /// </summary>
    internal static string FormatByteSize(long value)
    {
        string metric = null;
        Double result = value;
        long longValue = value;
        if (longValue < 0)
        {
            longValue = -longValue;
        }
        // Each branch shifts by ten bits fewer than its unit so the shared division below supplies
        // the fraction; for example, 3,145,728 takes the MB branch, shifts to 3072, divides to 3
        // and prints "3 MB".
        if (longValue >= 1152921504606846976L)
        {
            metric = "EB";
            result = value >> 50;
        }
        else if (longValue >= 1125899906842624L)
        {
            metric = "PB";
            result = value >> 40;
        }
        else if (longValue >= 1099511627776L)
        {
            metric = "TB";
            result = value >> 30;

        }
        else if (longValue >= 1073741824L)
        {
            metric = "GB";
            result = value >> 20;
        }
        else if (longValue >= 1048576L)
        {
            metric = "MB";
            result = value >> 10;
        }
        else if (longValue >= 1024L)
        {
            metric = "KB";
            result = value;
        }
        else
        {
            return value.ToString("0 B");
        }
        result = (result / 1024);

        // Only values of at least 1 MB show up to three decimals; KB values round to whole
        // numbers, so 1600 gives "2 KB".
        return longValue >= 1048576L ? result.ToString("0.### ") + metric : result.ToString("0 ") + metric;
    }

    internal static void RevealInExplorer(string srcPath)
    {
        if (File.Exists(srcPath))
        {
            Process.Start("explorer.exe", string.Format("/select,\"{0}\"", srcPath)); //选中文件  
        }
        else
        {
            // When the file is missing, its parent folder is opened through the shell instead.
            Process.Start(System.IO.Path.GetDirectoryName(srcPath) + @"\");
        }
    }
}
