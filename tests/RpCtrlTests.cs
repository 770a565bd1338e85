/*
 * Checks the native RPController module: strcpy_s's result codes and its copy, and that RpCtrl.Run
 * raises Completed both with no tool present and with a fake tool whose /ARGS output line becomes
 * Result.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using RPController;
using Xunit;

public unsafe class RpCtrlTests
{
    [Fact]
    public void StrcpySCopiesOrReportsError()
    {
        sbyte* src = stackalloc sbyte[] { (sbyte)'a', (sbyte)'b', 0 };
        sbyte* dest = stackalloc sbyte[] { 9, 9, 9, 9 };

        // Success gives 0 and copies the two characters plus the terminator, leaving the fourth
        // byte untouched.
        Assert.Equal(0, Module1.strcpy_s(dest, 3, src));
        Assert.Equal(new sbyte[] { (sbyte)'a', (sbyte)'b', 0, 9 }, new[] { dest[0], dest[1], dest[2], dest[3] });

        // A size of 2 cannot hold three bytes, so the call gives 34, the C runtime's ERANGE, and
        // empties dest.
        Assert.Equal(34, Module1.strcpy_s(dest, 2, src));
        Assert.Equal(0, dest[0]);

        // A null dest, a zero size or a null source each give 22, the C runtime's EINVAL.
        Assert.Equal(22, Module1.strcpy_s(null, 3, src));
        Assert.Equal(22, Module1.strcpy_s(dest, 0, src));
        Assert.Equal(22, Module1.strcpy_s(dest, 3, null));
    }

    [Fact]
    public void RunKeepsResultLineAndRaisesCompleted()
    {
        IntPtr s = Marshal.StringToHGlobalAnsi("x");
        var ctrl = new RpCtrl((sbyte*)s, 1, 2, 3, 4, 5, (sbyte*)s);
        Marshal.FreeHGlobal(s);

        // xunit は既定でアセンブリをシャドウコピーするので、GetModulePath() は RPController.dll だけが
        // ある一時フォルダを指す。偽のツール (Mono の Process.Start はシェルスクリプトも実行する) はそこに
        // 置くので、bin にある本物の ReCalcPackagePrice.exe には触れない。本物が見えるときは上書きせず失敗する。
        var tool = Path.Combine(ctrl.GetModulePath(), "ReCalcPackagePrice.exe");
        Assert.False(File.Exists(tool), "shadow copy is off; not overwriting " + tool);
        var done = new ManualResetEvent(false);
        ctrl.Completed += (o, e) => done.Set();
        // ツールがなくても Completed は発生し、Result は null のまま。
        ctrl.Run();
        Assert.True(done.WaitOne(10000));
        Assert.Null(ctrl.Result);
        // The event is reset so the second wait can only be ended by the second run's Completed.
        done.Reset();

        // The fake tool prints three lines and Result must equal just the /ARGS line, so Run has
        // to pick that line out of the output.
        File.WriteAllText(tool, "#!/bin/sh\necho hello\necho /ARGS__3__4__5__100__f__n__s\necho bye\n");
        // The script runs only once it is marked executable.
        Process.Start("chmod", "+x \"" + tool + "\"").WaitForExit();
        try
        {
            ctrl.Run();
            Assert.True(done.WaitOne(10000));
            Assert.Equal("/ARGS__3__4__5__100__f__n__s", ctrl.Result);
        }
        finally
        {
            File.Delete(tool);
        }
    }
}
