/*
 * Holds one rate as text and validates it on every change: it must parse as a decimal and be zero
 * or greater. Errors are reported through INotifyDataErrorInfo, keyed by property name. OK is
 * enabled only while no error is stored, and running it sets DialogResult to true and requests the
 * window's close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Livet.Commands;
using Livet.Messaging;
using Livet.Messaging.Windows;

namespace ReCalcPackagePrice.ViewModels {
	public class EditRateViewModel : Livet.ViewModel, INotifyDataErrorInfo {
		readonly Dictionary<string, string> _errors = new Dictionary<string, string>();
		

		public void Initialize() {
		}

		private string _Rate = default(string);

		public string Rate {
			get { return this._Rate; }
			set {
				if (this._Rate == value)
					return;
				this._Rate = value;
				decimal decimalResult;
				// For example, "1.5" clears the error, "-2" stores the zero-or-greater message and
				// "abc" stores the parse message; parsing follows decimal.TryParse with the
				// current culture.
				if (!decimal.TryParse(this._Rate, out decimalResult))
					this.AddError("半角数字を入力して下さい。", "Rate");
				else if (decimalResult < 0)
					this.AddError("0以上の数値を入力して下さい。", "Rate");
				else
					this.RemoveError("Rate");
				RaisePropertyChanged();
				// Re-evaluated after each validation so the OK button follows the error state at
				// once.
				this.OkCommand.RaiseCanExecuteChanged();
			}
		}

		public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		/// <summary>
		/// Returns null rather than an empty list for a property without an error; at most one
		/// message is kept per property.
		/// </summary>
		public System.Collections.IEnumerable GetErrors([CallerMemberName]string propertyName = "") {
			if (string.IsNullOrEmpty(propertyName) || !_errors.ContainsKey(propertyName)) return null;
			return new[] { _errors[propertyName] };
		}

		public bool HasErrors {
			get { return _errors.Count > 0; }
		}

		/// <summary>
		/// An existing message for the property is replaced, not appended.
		/// </summary>
		private void AddError(string errorMessage, [CallerMemberName]string propertyName = "") {
			if (_errors.ContainsKey(propertyName)) RemoveError(propertyName);
			_errors[propertyName] = errorMessage;
			RaiseErrorsChanged(propertyName);
		}

		/// <summary>
		/// Raises ErrorsChanged even when no error was stored, so every valid set of Rate notifies
		/// listeners.
		/// </summary>
		private void RemoveError([CallerMemberName]string propertyName = "") {
			if (_errors.ContainsKey(propertyName)) _errors.Remove(propertyName);
			RaiseErrorsChanged(propertyName);
		}

		private void RaiseErrorsChanged(string propertyName) {
			var handler = ErrorsChanged;
			if (handler != null) handler(this, new DataErrorsChangedEventArgs(propertyName));
		}


		private bool _DialogResult;

		public bool DialogResult {
			get { return this._DialogResult; }
			set {
				if (this._DialogResult == value)
					return;
				this._DialogResult = value;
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
		public bool CanOk() {
			return !HasErrors;
		}
		/// <summary>
		/// Checks again because the command can be executed without first consulting CanOk.
		/// </summary>
		public void Ok() {
			if (this.HasErrors)
				return;
			this.DialogResult = true;
			this.Messenger.Raise(new WindowActionMessage(WindowAction.Close, "Close"));
		}
	}

}
