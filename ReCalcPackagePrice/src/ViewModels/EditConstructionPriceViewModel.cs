/*
 * Edits a construction price composition on a deep copy, so the object handed in stays untouched
 * until the user confirms. Initialize swaps the copy into ConstructionPriceComposition and listens
 * to it and to its parts list. Any change sets IsDirty, refreshes Price and re-evaluates
 * OkCommand. EditPrice and ChangePrice replace one part in that list in place, either through a
 * nested modal editor or by building a new part from a picked master entry. Closing asks whether
 * to apply changes, and a Yes sets IsChanged, which an opener such as EditPrice reads after its
 * modal call returns.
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
	public class EditConstructionPriceViewModel : ViewModel {

		ConstructionPriceComposition original;

		ConstructionPriceComposition clone;

		/// <summary>
		/// ConstructionPriceComposition must be set before this runs, as it is cloned here and a
		/// null would throw. IsDirty is reset last so the dialog opens clean and only later edits
		/// mark it.
		/// </summary>
		public void Initialize() {
			this.clone = (ConstructionPriceComposition)this.ConstructionPriceComposition.DeepClone();
			this.original = this.ConstructionPriceComposition;
			this.ConstructionPriceComposition = this.clone;
			// Property edits on the composition and inserts, removals or replacements in its parts
			// list both count as changes, and both refresh the computed Price.
			this.CompositeDisposable.Add(new PropertyChangedEventListener(this.ConstructionPriceComposition,
				(sender, e) => {
					this.IsDirty = true;
					this.OkCommand.RaiseCanExecuteChanged();
					this.RaisePropertyChanged(() => this.Price);
				}
			));
			this.CompositeDisposable.Add(new CollectionChangedEventListener(this.ConstructionPriceComposition.PricePartsCollection,
				(sender, e) => {
					this.IsDirty = true;
					this.OkCommand.RaiseCanExecuteChanged();
					this.RaisePropertyChanged(() => this.Price);
				}
			));
			this.IsDirty = false;
		}

		/// <summary>
		/// Parses the composition's Price string on every read; a string decimal.Parse cannot read
		/// throws instead of yielding a value.
		/// </summary>
		public decimal Price {
			get { return decimal.Parse(this.ConstructionPriceComposition.Price); }
		}

		/// <summary>
		/// Reads and writes the application-wide setting, so a change here applies beyond this
		/// dialog; PriceDisplayDigits works the same way.
		/// </summary>
		public int QuantityDisplayDigits {
			get { return App.QuantityDisplayDigits; }
			set {
				if (App.QuantityDisplayDigits == value)
					return;
				App.QuantityDisplayDigits = value;
				RaisePropertyChanged();
			}
		}

		public int PriceDisplayDigits {
			get { return App.PriceDisplayDigits; }
			set {
				if (App.PriceDisplayDigits == value)
					return;
				App.PriceDisplayDigits = value;
				RaisePropertyChanged();
			}
		}

		private bool _IsDirty = default(bool);

		public bool IsDirty {
			get { return this._IsDirty; }
			set {
				if (this._IsDirty == value)
					return;
				this._IsDirty = value;
				RaisePropertyChanged();
			}
		}
		
		private ConstructionPriceComposition _ConstructionPriceComposition = default(ConstructionPriceComposition);

		public ConstructionPriceComposition ConstructionPriceComposition {
			get { return this._ConstructionPriceComposition; }
			set {
				if (this._ConstructionPriceComposition == value)
					return;
				this._ConstructionPriceComposition = value;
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

		private ListenerCommand<IPricePart> _EditPriceCommand;

		public ListenerCommand<IPricePart> EditPriceCommand {
			get {
				if (_EditPriceCommand == null)
					_EditPriceCommand = new ListenerCommand<IPricePart>(EditPrice);
				return _EditPriceCommand;
			}
		}

		/// <summary>
		/// Chooses the editor by the part's exact runtime type, so a type derived from either class
		/// matches neither branch and nothing happens. The nested editor works on its own copy. Its
		/// result is written back into the same slot only when it reports IsChanged, and the list
		/// listener then counts that as a change here.
		/// </summary>
		public void EditPrice(IPricePart parameter) {
			var t = parameter.GetType();
			if (t == typeof(UnitPriceComposition)) {
				var vm = new EditUnitPriceViewModel();
				vm.UnitPriceComposition = parameter as UnitPriceComposition;
				Messenger.Raise(new TransitionMessage(typeof(Views.EditUnitPriceWindow), vm, TransitionMode.Modal, "Trans"));
				if (vm.IsChanged) {
					var i = this.ConstructionPriceComposition.PricePartsCollection.IndexOf(parameter);
					this.ConstructionPriceComposition.PricePartsCollection[i] = vm.UnitPriceComposition;
					this.RaisePropertyChanged(() => ConstructionPriceComposition);
				}
			}
			else if (t == typeof(ConstructionPriceComposition)) {
				var vm = new EditConstructionPriceViewModel();
				vm.ConstructionPriceComposition = parameter as ConstructionPriceComposition;
				Messenger.Raise(new TransitionMessage(typeof(Views.EditConstructionPriceWindow), vm, TransitionMode.Modal));
				if (vm.IsChanged) {
					var i = this.ConstructionPriceComposition.PricePartsCollection.IndexOf(parameter);
					this.ConstructionPriceComposition.PricePartsCollection[i] = vm.ConstructionPriceComposition;
					this.RaisePropertyChanged(() => ConstructionPriceComposition);
				}
			}
		}

		private ListenerCommand<IPricePart> _ChangePriceCommand;

		public ListenerCommand<IPricePart> ChangePriceCommand {
			get {
				if (_ChangePriceCommand == null)
					_ChangePriceCommand = new ListenerCommand<IPricePart>(ChangePrice);
				return _ChangePriceCommand;
			}
		}
		
		/// <summary>
		/// Lets the user pick a replacement master price from the KisoTanka and SekoTanka category
		/// trees, then builds a new part for it that takes the old part's place in the list.
		/// </summary>
		public void ChangePrice(IPricePart parameter) {
			var vm = new SelectPriceViewModel();
			using (var acc = DbAccessor.GetInstance()) {
				vm.Categories.Add(acc.GetHierarchicalCategoies(TypeId.KisoTanka));
				vm.Categories.Add(acc.GetHierarchicalCategoies(TypeId.SekoTanka));
			}

			var msg = new Livet.Messaging.TransitionMessage(typeof(Views.SelectPriceWindow), vm, TransitionMode.Modal);
			Messenger.Raise(msg);
			// Cancelling the selector leaves the part unchanged.
			if (vm.DialogResult == false)
				return;
			IPricePart newPart = null;
			// A 損料 price asks which basis to use; its 単価種類ID goes to the recalculation. The
			// name is read through a new accessor, as the selector's one is disposed.
			int sonryoType = -1;
			using (var acc = DbAccessor.GetInstance())
				if (acc.GetName(vm.SelectedShape.種別ID, vm.SelectedShape.分類ID, vm.SelectedShape.名称ID).単価ID == UsablePriceTypeId.SonryoTanka) {
					var svm = new SelectSonryoTypeViewModel();
					Messenger.Raise(new TransitionMessage(typeof(Views.SelectSonryoTypeWindow), svm, TransitionMode.Modal));
					if (!svm.DialogResult)
						return;
					sonryoType = svm.SelectedValue;
				}
			// A null result aborts the change, even after a 損料 basis was chosen, so no part is
			// replaced.
			var r = RegionalIdRecalculator.Calculate(vm.SelectedShape.種別ID, vm.SelectedShape.分類ID, vm.SelectedShape.名称ID, sonryoType);
			int regionalId = 0;
			if (r != null)
				regionalId = r.Value;
			else
				return;
			using (var acc = DbAccessor.GetInstance()) {
				// Only KisoTanka parts take the recalculated regional id; SekoTanka parts are
				// built without it.
				switch (vm.SelectedShape.種別ID) {
					case TypeId.KisoTanka:
						newPart = DefinitionCreator.GetUnitPriceComposition(vm.SelectedShape.種別ID, vm.SelectedShape.分類ID, vm.SelectedShape.名称ID, vm.SelectedShape.形状ID, regionalId, acc);
						break;
					case TypeId.SekoTanka:
						newPart = DefinitionCreator.GetConstructionPriceComposition(vm.SelectedShape.種別ID, vm.SelectedShape.分類ID, vm.SelectedShape.名称ID, vm.SelectedShape.形状ID, acc);
						break;
				}
			}
			// The new part inherits the replaced part's Quantity, so swapping the price keeps the
			// amount.
			newPart.Quantity = parameter.Quantity;
			var i = this.ConstructionPriceComposition.PricePartsCollection.IndexOf(parameter);
			// Writing by index keeps the part at the same position, and the list listener from
			// Initialize then sets IsDirty.
			this.ConstructionPriceComposition.PricePartsCollection[i] = newPart;
			this.RaisePropertyChanged(() => ConstructionPriceComposition);
			this.RaisePropertyChanged(() => Price);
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
		/// OK needs at least one change and no validation error in the composition.
		/// </summary>
		public bool CanOk() {
			return this.IsDirty && !this.ConstructionPriceComposition.HasError;
		}

		/// <summary>
		/// Shares the close path with cancellation, so OK also asks for confirmation before
		/// applying.
		/// </summary>
		public void Ok() {
			CloseCanceledCallback();
		}

		public bool IsChanged { get; set; }

		/// <summary>
		/// Yes applies by setting IsChanged, No closes without it, and a null response keeps the
		/// window open. A clean dialog closes without asking.
		/// </summary>
		public void CloseCanceledCallback() {
			if (this.IsDirty) {
				var msg = new ConfirmationMessage("変更内容を反映しますか？", "確認", System.Windows.MessageBoxImage.Asterisk, System.Windows.MessageBoxButton.YesNoCancel, "Confirm");
				this.Messenger.Raise(msg);
				if (msg.Response == null)
					return;
				if (msg.Response.Value) {
					this.ConstructionPriceComposition = clone;
					this.IsChanged = true;
				}
			}
			// CanClose is raised before the close request, and the close message is queued on the
			// UI dispatcher so it runs after this call returns.
			this.CanClose = true;
			DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
			{
				this.Messenger.Raise(new WindowActionMessage(WindowAction.Close, "WindowAction"));
			}));
		}
	}
}
