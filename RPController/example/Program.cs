// RPController の使用例: 見積プログラム (ホスト) の代わりに RpCtrl で ReCalcPackagePrice.exe を起動し、
// ツールが終わるのを待って、返された結果行を表示するコンソールプログラム。
// 使い方: RPControllerExample <DBパス> <地域ID> <種別ID> <分類ID> <名称ID> <形状ID> <ファイル名>
using System;
using System.Runtime.InteropServices;
using System.Threading;
using RPController;

namespace RPControllerExample
{
    static class Program
    {
        static unsafe int Main(string[] args)
        {
            if (args.Length != 7)
            {
                Console.WriteLine("usage: RPControllerExample dbPath regionalId typeId categoryId nameId shapeId fileName");
                return 1;
            }

            // ホストと同じく文字列は ANSI の sbyte* で渡す。
            IntPtr dbPath = Marshal.StringToHGlobalAnsi(args[0]);
            IntPtr fileName = Marshal.StringToHGlobalAnsi(args[6]);
            try
            {
                using (var ctrl = new RpCtrl((sbyte*)dbPath, int.Parse(args[1]), byte.Parse(args[2]), int.Parse(args[3]),
                                             int.Parse(args[4]), int.Parse(args[5]), (sbyte*)fileName))
                using (var done = new ManualResetEvent(false))
                {
                    ctrl.Completed += (s, e) => done.Set();
                    ctrl.Run();
                    // Completed may be raised on another thread; waiting here keeps Result from
                    // being read before the tool has ended.
                    done.WaitOne();

                    Console.WriteLine(ctrl.Result ?? "The tool sent no result.");
                }
            }
            finally
            {
                // The using blocks end before this finally runs, so the ANSI copies are freed only
                // after ctrl has been disposed.
                Marshal.FreeHGlobal(dbPath);
                Marshal.FreeHGlobal(fileName);
            }
            return 0;
        }
    }
}
