/*
 * Provides two folder helpers that turn any exception into a false result after writing the
 * exception type and message to the console. The path check only tests whether a path can be
 * resolved to a full path, not whether the folder exists, and MakeFolder also creates any missing
 * parent folders.
 */
using System;
using System.IO;


namespace GarlaVo.API
{
    public static class AFile
    {
        //フォルダパスの妥当性チェック
        public static bool CheckFolderPath(string folderpath)
        {
            string fullpath = "";
            try
            {
                fullpath = Path.GetFullPath(folderpath);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("{0}: {1}", e.GetType().Name, e.Message);
                return (false);
            }
            finally
            {
                // This runs on both outcomes, so after a failure fullpath is still empty and the
                // log shows ''.
                System.Console.WriteLine("CheckFolderPath('{0}') returns '{1}'",
                                          folderpath, fullpath);
            }
            return (true);
        }

        //フォルダの作成
        public static bool MakeFolder(string folderpath)
        {
            // CreateDirectory also succeeds when the folder already exists.
            try
            {
                Directory.CreateDirectory(folderpath);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("{0}: {1}", e.GetType().Name, e.Message);
                return (false);
            }
            return (true);
        }



    }
}
