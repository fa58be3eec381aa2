/*
 * Starts the main window only when no other copy holds the named mutex, and offers static checks
 * that sort printer models by plain substring search in a model name. Each check stands alone and
 * callers pick the order, because a broad test such as IsTSP143 also matches names the narrower
 * tests accept.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;

namespace TSP100III_NetworkConfiguration
{
    internal static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            bool ret = true;
            // ret comes back true only when this call created the mutex and owns it; a second copy
            // gets false and leaves Main without showing any window.
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, "TSP100III_NetworkConfiguration", out ret);
            if (ret == true)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());

                // Runs only after the form closes and Run returns, so the name stays held for the
                // whole session.
                mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// TSP113かどうかを判定する
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool IsTSP113(string modelName)
        {
            // IndexOf with a string argument is case-sensitive and compares by the current
            // culture; a null modelName throws NullReferenceException.
            if (modelName.IndexOf("TSP113") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// TSP143かどうかを判定する
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool IsTSP143(string modelName)
        {
            // Matches anywhere in the name, so "TSP143IIIW (x)" and "TSP143IIILAN (x)" also return
            // true here.
            if (modelName.IndexOf("TSP143") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// TSP113LANかどうかを判定する
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool IsTSP113LAN(string modelName)
        {
            if (modelName.IndexOf("TSP113 (") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// TSP143LANかどうかを判定する
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool IsTSP143LAN(string modelName)
        {
            // The space and bracket narrow the match: "TSP143 (x)" returns true, but "TSP143IIIW
            // (x)" does not, since the text after TSP143 there is not " (".
            if (modelName.IndexOf("TSP143 (") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// TSP143IIIWかどうかを判定する
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool IsTSP143IIIW(string modelName)
        {
            if (modelName.IndexOf("TSP143IIIW (") >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// TSP143IIILANかどうかを判定する
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool IsTSP143IIILAN(string modelName)
        {
            if (modelName.IndexOf("TSP143IIILAN (") >= 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// TSP143IIIBIかどうか判定
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static bool IsTSP143IIIBI(string modelName)
        {
            //Bluetooth Port 
            if (modelName.IndexOf("Bluetooth Port") >= 0)
            {
                // A name holding the port text counts as this model even without the model code in
                // it.
                return true;
            }
            if (modelName.IndexOf("TSP143IIIBI") >= 0)
            {
                return true;
            }
            return false;
        }

    }
}
