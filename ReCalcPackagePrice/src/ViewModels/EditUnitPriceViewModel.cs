/*
 * Edits a unit price composition on a deep copy, handing the copy back only when the user
 * confirms. Initialize swaps the copy into UnitPriceComposition and marks the dialog dirty on any
 * property change of it. Unlike the construction editor, it watches no parts list and exposes no
 * computed price. OK and closing share one path that asks whether to apply changes and, on Yes,
 * sets IsChanged for the opener to read.
 */
using System;
using Livet;
using Livet.Commands;
using Livet.Messaging;
using Livet.EventListeners;
using Livet.Messaging.Windows;
using ReCalcPackagePrice.Models.Package;
using ReCalcPackagePrice.Models;

namespace ReCalcPackagePrice.ViewModels {
	public class EditUnitPriceViewModel : ViewModel {

		UnitPriceComposition original;

		UnitPriceComposition clone;

		/// <summary>
		/// UnitPriceComposition must be set first, as it is cloned here. IsDirty is reset
		/// afterwards so the dialog opens clean.
		/// </summary>
		public void Initialize() {
			this.clone = (UnitPriceComposition)this.UnitPriceComposition.DeepClone();
			this.original = this.UnitPriceComposition;
			this.UnitPriceComposition = this.clone;
			this.CompositeDisposable.Add(new PropertyChangedEventListener(this.UnitPriceComposition,
				(sender, e) => {
					this.IsDirty = true;
					this.OkCommand.RaiseCanExecuteChanged();
				}
			));
			this.IsDirty = false;
		}


		bool _IsDirty = default(bool);

		public bool IsDirty {
			get { return this._IsDirty; }
			set {
				if (this._IsDirty == value)
					return;
				this._IsDirty = value;
				RaisePropertyChanged();
			}
		}

		private bool _CanClose = default(bool);

		public bool CanClose {
			get { return this._CanClose; }
			set {
				if (this._CanClose == value)
					return;
				this._CanClose = value;
				RaisePropertyChanged();
			}
		}

		private UnitPriceComposition _UnitPriceComposition = default(UnitPriceComposition);

		public UnitPriceComposition UnitPriceComposition {
			get { return this._UnitPriceComposition; }
			set {
				if (this._UnitPriceComposition == value)
					return;
				this._UnitPriceComposition = value;
				RaisePropertyChanged();
			}
		}

		private ViewModelCommand _OkCommand;

		public ViewModelCommand OkCommand {
			get {
				if (_OkCommand == null)
					_OkCommand = new ViewModelCommand(Ok, CanOk);
				return _OkCommand;
			}
		}
		
		/// <summary>
		/// OK needs at least one change and no validation error on the copy.
		/// </summary>
		public bool CanOk() {
			return this.IsDirty && !this.UnitPriceComposition.HasError;
		}
		
		public void Ok() {
			CloseCanceledCallback();
		}

		public bool IsChanged { get; set; }

		/// <summary>
		/// Yes sets IsChanged and closes, No closes without it, and a null response keeps the
		/// window open; with no changes the window closes without asking. The close message is
		/// queued on the UI dispatcher after CanClose is set.
		/// </summary>
		public void CloseCanceledCallback() {
			if (this.IsDirty) {
				var msg = new ConfirmationMessage("変更内容を反映しますか？", "確認", System.Windows.MessageBoxImage.Asterisk, System.Windows.MessageBoxButton.YesNoCancel, "Confirm");
				this.Messenger.Raise(msg);
				if (msg.Response == null)
					return;
				if (msg.Response.Value) {
					this.UnitPriceComposition = clone;
					this.IsChanged = true;
				}
			}
			this.CanClose = true;
			DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
			{
				this.Messenger.Raise(new WindowActionMessage(WindowAction.Close, "WindowAction"));
			}));
		}
	}
}
