/*
 * Starts the tool from the arguments RpCtrl writes. OnStartup reads the -db, -r, -t, -c, -n, -s
 * and -f pairs into static properties, which DefinitionCreator, RegionalIdRecalculator and
 * PriceCalculator read as shared state. It then looks up the saved rounding setting by name. The
 * main window opens only if the view model's Initialize does not throw FileNotFoundException.
 * OnExit writes the current setting's name back to the settings file, so the next start picks it
 * up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Livet;
using ReCalcPackagePrice.Models;
using ReCalcPackagePrice.Properties;
using ReCalcPackagePrice.ViewModels;
using ReCalcPackagePrice.Views;

namespace ReCalcPackagePrice
{
    /// <summary>
    /// App.xaml の相互作用ロジック。画面をまたいで読まれる状態を持つ。
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// 除雪補正を掛けた形状IDに加える値
        /// </summary>
        public const int SnowCorrectionValue = 10000;

        /// <summary>
        /// 夜間補正を掛けた形状IDに加える値
        /// </summary>
        public const int NightCorrectionValue = 20000;

        /// <summary>
        /// 実行ファイルのあるフォルダ（setting と pck はこの下に置く）
        /// </summary>
        public static string StartupPath { get; } = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// PDFTPTN.mdb のパス（-db）
        /// </summary>
        public static string DbFilePath { get; set; }

        /// <summary>
        /// 地域ID（-r）
        /// </summary>
        public static int RegionalId { get; set; }

        /// <summary>
        /// 起動元から渡された種別・分類・名称・形状（-t -c -n -s）
        /// </summary>
        public static Identification Ids { get; set; }

        /// <summary>
        /// 修正したパッケージ単価を保存するファイル名（-f）
        /// </summary>
        public static string ModifiedPackagePriceFileName { get; set; }

        /// <summary>
        /// 選ばれている端数処理設定（未選択なら null）
        /// </summary>
        public static RoundingSetting CurrentRoundingSetting { get; set; }

        /// <summary>
        /// Set to true by DefinitionCreator.SetCorrectionValue when the shape ID carries the snow
        /// offset. DefinitionCreator.Create then adds SnowCorrectionValue to the estimate shape ID
        /// of SpecificationId.Kikai rows.
        /// </summary>
        public static bool IsSnowCorrection { get; set; }

        /// <summary>
        /// Set to true by DefinitionCreator.SetCorrectionValue when the shape ID carries the night
        /// offset. DefinitionCreator.Create then adds NightCorrectionValue to the estimate shape ID
        /// of SpecificationId.Roumu rows.
        /// </summary>
        public static bool IsNightCorrection { get; set; }

        /// <summary>
        /// 数量の表示桁数
        /// </summary>
        public static int QuantityDisplayDigits { get; set; } = 2;

        /// <summary>
        /// 単価の表示桁数
        /// </summary>
        public static int PriceDisplayDigits { get; set; } = 2;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // The dispatcher is registered before any view model is built, so code that uses
            // DispatcherHelper during Initialize finds it.
            DispatcherHelper.UIDispatcher = Dispatcher;

            // RpCtrl の書く形: -db "…" -r N -t N -c N -n N -s N -f "…"
            var args = new Dictionary<string, string>();
            // Arguments are read as flag and value pairs. A trailing flag with no value is
            // dropped, and a repeated flag keeps its last value.
            for (int i = 0; i + 1 < e.Args.Length; i += 2)
            {
                args[e.Args[i]] = e.Args[i + 1];
            }
            // A missing flag throws KeyNotFoundException from the indexer, and a non-numeric value
            // throws from Parse. Neither is caught in this method.
            DbFilePath = args["-db"];
            RegionalId = int.Parse(args["-r"]);
            Ids = new Identification
            {
                TypeId = (TypeId)byte.Parse(args["-t"]),
                CategoryId = int.Parse(args["-c"]),
                NameId = int.Parse(args["-n"]),
                ShapeId = int.Parse(args["-s"]),
            };
            ModifiedPackagePriceFileName = args["-f"];

            // プログラム設定ファイルが指定する端数処理設定（保存されたものになければ null）
            CurrentRoundingSetting = RoundingSetting.LoadFromFiles().FirstOrDefault(x => x.Name == Settings.Default.RoundingSettingName);

            var vm = new MainWindowViewModel();
            try
            {
                // Only FileNotFoundException is handled here. Any other exception from Initialize
                // propagates out of OnStartup.
                vm.Initialize();
            }
            catch (FileNotFoundException ex)
            {
                // データベースが指定されていない、または存在しない
                MessageBox.Show(ex.Message);
                // Returning after Shutdown keeps the window from being created or shown.
                Shutdown();
                return;
            }
            var window = new MainWindow { DataContext = vm };
            // 表示し終えてから、起動元が指定した詳細画面を直接開く
            window.ContentRendered += (sender, args2) => vm.ShowDetailWindowDirect();
            // The view model lives exactly as long as the main window.
            window.Closed += (sender, args2) => vm.Dispose();
            window.Show();
        }

        /// <summary>
        /// A null setting is stored as an empty name.
        /// </summary>
        protected override void OnExit(ExitEventArgs e)
        {
            // 選ばれている端数処理設定を次の起動のために保存する
            Settings.Default.RoundingSettingName = CurrentRoundingSetting == null ? "" : CurrentRoundingSetting.Name;
            // The settings are saved before base.OnExit runs.
            Settings.Default.Save();
            base.OnExit(e);
        }
    }
}
