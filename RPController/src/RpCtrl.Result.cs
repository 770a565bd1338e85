/*
 * Keeps the tool's most recent standard-output line that starts with /ARGS__ as Result, and
 * declares Completed for when the tool ends.
 */
using System;
using System.Diagnostics;

namespace RPController
{
    public partial class RpCtrl
    {
        /// <summary>ツールが返した結果行 (/ARGS__...)。返していなければ null。</summary>
        public string Result { get; private set; }

        /// <summary>ツールが終了したときに発生する。</summary>
        public event EventHandler Completed;

        /// <summary>
        /// e.Data is null once the output stream closes. That and every other line are ignored, and
        /// each later /ARGS__ line replaces the earlier one.
        /// </summary>
        private void OnOutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // 結果を反映したときにツールが標準出力へ書く行だけを受け取る。
            if (e.Data != null && e.Data.StartsWith("/ARGS__", StringComparison.Ordinal))
            {
                Result = e.Data;
            }
        }
    }
}
