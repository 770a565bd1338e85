/*
 * Holds one named set of rounding choices (a position and a rounding type for each of three
 * stages) and stores each set as a protobuf file with the .rset extension in a setting folder
 * under the program's startup path. Each notifying setter goes through the overridden
 * RaisePropertyChanged, which marks the object dirty, and saving or deserializing clears that flag
 * again, so IsDirty tracks unsaved edits. SaveToFile writes a file named after Name, while
 * SaveChangesToFile first moves the existing file when Name has changed; both ask before replacing
 * another setting's file. RoundingTypeMap and RoundingPositionMap turn the enums into labelled
 * lists for selection controls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Runtime.CompilerServices;
using Livet;
using ProtoBuf;

namespace ReCalcPackagePrice.Models
{
	[ProtoContract]
	public class RoundingSetting : NotificationObject, IDataErrorInfo
	{
		//
		// 定数
		//
		private const string SETTING_FILE_EXTENTION = "rset";

		private const string SETTING_FILE_DIR = "setting";

		//
		// メンバ
		//
		private string _Name;
		/// <summary>
		/// The calculation stage, the correction value and the final price each keep a position and
		/// a type; all six are serialized and copied by DeepClone.
		/// </summary>
		private RoundingPosition _CalcurationProcessPosition;
		private RoundingType _CalcurationProcessType;
		private RoundingPosition _CalcuratedCorrectionValuePosition;
		private RoundingType _CalcuratedCorrectionValueType;
		private RoundingPosition _CalcuratedPricePosition;
		private RoundingType _CalcuratedPriceType;
		/// <summary>
		/// Starts false, so a freshly constructed setting counts as unchanged until a property is
		/// set.
		/// </summary>
		private bool _IsDirty = false;
		private string _FilePath;

		public RoundingSetting DeepClone()
		{
			// Assigns backing fields directly, so no notification fires and the copy starts with
			// IsDirty false; FilePath is not copied and stays null.
			return new RoundingSetting
			{
				ModifiedDateEpoch = ModifiedDateEpoch,
				_Name = Name,
				_CalcuratedCorrectionValuePosition = CalcuratedCorrectionValuePosition,
				_CalcuratedCorrectionValueType = CalcuratedCorrectionValueType,
				_CalcuratedPricePosition = CalcuratedPricePosition,
				_CalcuratedPriceType = CalcuratedPriceType,
				_CalcurationProcessPosition = CalcurationProcessPosition,
				_CalcurationProcessType = CalcurationProcessType,

			};
		}


		//
		// プロパティ
		//

		/// <summary>
		/// 最終更新日
		/// </summary>
		public DateTime ModifiedDate
		{
			// Derived from the epoch on every read; only ModifiedDateEpoch is serialized.
			get { return UnixTimeConverter.FromUnixTime(ModifiedDateEpoch); }
		}

		[ProtoMember(1)]
		public long ModifiedDateEpoch { get; set; }

		/// <summary>
		/// 名前
		/// </summary>
		[ProtoMember(2)]
		public string Name
		{
			get { return _Name; }
			set
			{
				// Assigning an equal value raises no notification and leaves IsDirty untouched;
				// the other setters follow the same rule.
				if (_Name == value)
					return;
				_Name = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// 計算過程での端数処理位置
		/// </summary>
		[ProtoMember(3)]
		public RoundingPosition CalcurationProcessPosition
		{
			get { return _CalcurationProcessPosition; }
			set
			{
				if (_CalcurationProcessPosition == value)
					return;
				_CalcurationProcessPosition = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// 計算過程での端数処理タイプ
		/// </summary>
		[ProtoMember(4)]
		public RoundingType CalcurationProcessType
		{
			get { return _CalcurationProcessType; }
			set
			{
                if (_CalcurationProcessType == value)
					return;
				_CalcurationProcessType = value;
				RaisePropertyChanged();

			}
		}

		/// <summary>
		/// 補正量の端数処理位置
		/// </summary>
		[ProtoMember(5)]
		public RoundingPosition CalcuratedCorrectionValuePosition
		{
			get { return _CalcuratedCorrectionValuePosition; }
			set
			{
				if (_CalcuratedCorrectionValuePosition == value)
					return;
				_CalcuratedCorrectionValuePosition = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// 補正量の端数処理タイプ
		/// </summary>
		[ProtoMember(6)]
		public RoundingType CalcuratedCorrectionValueType
		{
			get { return _CalcuratedCorrectionValueType; }
			set
			{
				if (_CalcuratedCorrectionValueType == value)
					return;
				_CalcuratedCorrectionValueType = value;
				RaisePropertyChanged();
			}
		} 

		/// <summary>
		/// 算出価格の端数処理位置
		/// </summary>
		[ProtoMember(7)]
		public RoundingPosition CalcuratedPricePosition
		{
			get { return _CalcuratedPricePosition; }
			set
			{
				if (_CalcuratedPricePosition == value)
					return;
				_CalcuratedPricePosition = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// 算出価格の端数処理タイプ
		/// </summary>
		[ProtoMember(8)]
		public RoundingType CalcuratedPriceType
		{
			get { return _CalcuratedPriceType; }
			set
			{
				if (_CalcuratedPriceType == value)
					return;
				_CalcuratedPriceType = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// TRUEなら保存できる状態のオブジェクトである
		/// </summary>
		public bool IsDirty
		{
			// IsDirty has no ProtoMember attribute, so it is never written to file.
			get { return _IsDirty; }
			set
			{
				if (_IsDirty == value)
					return;
				_IsDirty = value;
				RaisePropertyChanged();
			}
		}

		/// <summary>
		/// セーブ位置
		/// </summary>
		[ProtoMember(9)]
		public string FilePath
		{
			// Serialized with the setting, so a loaded file knows its saved path, which
			// SaveChangesToFile reads back.
			get { return _FilePath; }
			set
			{
				if (_FilePath == value)
					return;
				_FilePath = value;
				RaisePropertyChanged();

			}
		}

		protected override void RaisePropertyChanged([CallerMemberName]string propertyName = "")
		{
			// Notifies the view first, then marks the object as having unsaved changes.
			base.RaisePropertyChanged(propertyName);
			// IsDirty is excluded because its own setter calls this method; without the check,
			// setting IsDirty to false would immediately flip it back to true.
			if (propertyName != "IsDirty")
				IsDirty = true;
		}

		/// <summary>
		/// One message per property name; a later SetError for the same name replaces the earlier
		/// message.
		/// </summary>
		private Dictionary<string, string> _errors = new Dictionary<string, string>();

		public string Error
		{
			// Only the per-property indexer is supported, and reading Error always throws.
			get { throw new NotSupportedException(); }
		}

		public string this[string columnName]
		{
			get
			{
				if (_errors.ContainsKey(columnName))
					return _errors[columnName];

				// A null result tells WPF binding that the property has no error.
				return null;
			}
		}

		protected void SetError(string errorMessage, [CallerMemberName] string propertyName = "")
		{
			_errors[propertyName] = errorMessage;
			// Raising HasError goes through the override above, so recording an error also sets
			// IsDirty.
			RaisePropertyChanged("HasError");
		}

		protected void ClearError([CallerMemberName] string propertyName = "")
		{
			// バリデーションを通った場合、ここがコールされる。そのとき、キーが見つからないと
			// エラーになってしまうので、存在する場合のみ消去する。
			if (_errors.ContainsKey(propertyName))
			{
				_errors.Remove(propertyName);
				RaisePropertyChanged("HasError");
			}
		}

		public bool HasError
		{
			get { return _errors.Count != 0; }
		}


		/// <summary>
		/// Returns an empty collection when the setting folder does not exist, rather than
		/// throwing.
		/// </summary>
		public static ObservableCollection<RoundingSetting> LoadFromFiles()
		{
			var result = new ObservableCollection<RoundingSetting>();

			var targetDir = Path.Combine(App.StartupPath, SETTING_FILE_DIR);
			if (!(Directory.Exists(targetDir)))
			{
				return result;
			}

			var fileList = Directory.GetFiles(targetDir, String.Format("*.{0}", SETTING_FILE_EXTENTION));
			foreach (var file in fileList)
			{
				if (File.Exists(file))
				{
					// Settings are added in the order Directory.GetFiles returns the files.
					result.Add(ProtobufSerializer.Deserialize<RoundingSetting>(file));
				}
			}
			return result;
		}

		public static RoundingSetting LoadFromFile(string filePath)
		{
			// Checks for the file before deserializing and throws ArgumentException if it is
			// missing.
			if (!File.Exists(filePath))
			{
				throw new ArgumentException("指定されたファイルが見つかりません");
			}
			var result = ProtobufSerializer.Deserialize<RoundingSetting>(filePath);
			return result;
		}

		public bool SaveToFile()
		{
			// The file name comes from Name, e.g. Name "A" gives startup\setting\A.rset, so two
			// settings with the same name share one file.
			var targetFilePath = Path.Combine(App.StartupPath, SETTING_FILE_DIR, String.Format("{0}.{1}", Name, SETTING_FILE_EXTENTION));

			// Defaults to Yes so that a name with no existing file saves without a prompt.
			var result = MessageBoxResult.Yes;
			if (File.Exists(targetFilePath))
			{
				result = MessageBox.Show("同じ名称の設定があります。\n上書きしてもいいですか？", "確認", MessageBoxButton.YesNo, MessageBoxImage.Question);
			}


			if (result == MessageBoxResult.Yes)
			{
				// BeforeSave must run before Serialize so that the file holds the new timestamp
				// and FilePath.
				BeforeSave(targetFilePath);
				ProtobufSerializer.Serialize(targetFilePath, this);
				return true;
			}
			else
			{
				// On refusal nothing is written and IsDirty stays as it was.
				return false;
			}
		}

		public bool SaveChangesToFile()
		{
			var targetFilePath = Path.Combine(App.StartupPath, SETTING_FILE_DIR, String.Format("{0}.{1}", Name, SETTING_FILE_EXTENTION)); ;
			// The old file is looked for in the setting folder by its name, as the stored path may
			// lie elsewhere once the program's folder has moved.
			var currentFilePath = Path.Combine(App.StartupPath, SETTING_FILE_DIR, Path.GetFileName(FilePath));
			// A renamed setting moves its old file to the new name before rewriting; another
			// setting's file with the new name is overwritten only if the user agrees.
			if (!currentFilePath.Equals(targetFilePath))
			{
				// Paths that differ only in letter case, e.g. a.rset renamed to A.rset, name the
				// same file on a case-insensitive file system, so no prompt or delete happens.
				if (File.Exists(targetFilePath) && !currentFilePath.Equals(targetFilePath, StringComparison.OrdinalIgnoreCase))
				{
					if (MessageBox.Show("同じ名称の設定があります。\n上書きしてもいいですか？", "確認", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
						return false;
					// The old target is deleted first because File.Move throws when the
					// destination already exists.
					File.Delete(targetFilePath);
				}
				// Requires FilePath to name an existing file in the setting folder, as set by an
				// earlier save.
				File.Move(currentFilePath, targetFilePath);
			}
			BeforeSave(targetFilePath);
			ProtobufSerializer.Serialize(targetFilePath, this);
			return true;
		}


		private void BeforeSave(string saveFilePath)
		{
			// Setting FilePath raises a notification that marks the object dirty, so IsDirty must
			// be cleared last.
			ModifiedDateEpoch = UnixTimeConverter.ToUnixTime(DateTime.Now);
			FilePath = saveFilePath;
			IsDirty = false;
		}

		/// <summary>
		/// protobuf-net fills members through the property setters, which mark the object dirty;
		/// this callback runs after that and resets the flag.
		/// </summary>
		[ProtoAfterDeserialization]
		private void AfterLoaded()
		{
			IsDirty = false;
		}
	}


	/// <summary>
	/// Pairs a RoundingType with the display label used by selection lists.
	/// </summary>
	public class RoundingTypeMap
	{
		public RoundingType Type { get; set; }
		public string Summary { get; set; }

		public RoundingTypeMap(RoundingType type, string summary)
		{
			Type = type;
			Summary = summary;
		}

		public static ObservableCollection<RoundingTypeMap> Create()
		{
			var list = new ObservableCollection<RoundingTypeMap>
			{
				new RoundingTypeMap(RoundingType.Round, "四捨五入"),
				new RoundingTypeMap(RoundingType.RoundDown, "切り捨て"),
				new RoundingTypeMap(RoundingType.RoundUp, "切り上げ"),
			};
			return list;
		}

		/// <summary>
		/// Returning Summary makes list controls show the label instead of the type name.
		/// </summary>
		public override string ToString()
		{
			return Summary;
		}
	}

	public class RoundingPositionMap
	{
		public RoundingPosition Position { get; set; }
		public string Summary { get; set; }

		public RoundingPositionMap(RoundingPosition pos, string summary)
		{
			Position = pos;
			Summary = summary;
		}

		/// <summary>
		/// Labels enum values by numeric range: 0 means no rounding, 1–99 a significant-digit
		/// count, up to 200 an amount below 10 to the power (value % 100), up to 300 a decimal
		/// place (value % 200); the three *Last members are skipped, and values above 300 get no
		/// entry.
		/// </summary>
		public static ObservableCollection<RoundingPositionMap> Create()
		{
			var list = new ObservableCollection<RoundingPositionMap>();
			foreach (RoundingPosition item in Enum.GetValues(typeof(RoundingPosition)))
			{
				if ((int)item == 0)
				{
					list.Add(new RoundingPositionMap(item, "丸めなし"));
				}
				else if ((int)item <= 99)
				{
					if (item == RoundingPosition.SignificantDigitLast)
						continue;
					list.Add(new RoundingPositionMap(item, String.Format("有効桁数{0}桁", (int)item)));
				}
				else if ((int)item <= 200)
				{
					if (item == RoundingPosition.LessThenLast)
						continue;
					// Example: a value of 103 gives 10^3 = 1000, formatted with N0 as "1,000" with
					// group separators.
					double number = Math.Pow(10, ((int)item) % 100);
					list.Add(new RoundingPositionMap(item, String.Format("{0:N0}円未満", number)));
				}
				else if ((int)item <= 300)
				{
					if (item == RoundingPosition.AfterTheDecimalPointLast)
						continue;
					list.Add(new RoundingPositionMap(item, String.Format("少数点{0}位以下", ((int)item) % 200)));
				}
			}
			return list;
		}

		public override string ToString()
		{
			return Summary;
		}
	}
}
