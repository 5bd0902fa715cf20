/*
 * Keeps a list of validation messages for each property and exposes them through
 * INotifyDataErrorInfo. Messages come from data annotation attributes through Validator. For
 * property values that are themselves of this type, they come from the child's GetAllErrors,
 * flattened under the parent property name. Each change to _errors is followed by OnErrorsChanged,
 * which recomputes HasErrors before raising ErrorsChanged. OnPreValidateProperty lets subclasses
 * veto a property, and chained children are cleared, validated and copied up recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace VelmeFen.DotNetLibrary {
    public class ValidatableBindableBaseWithModified : BindableBaseWithModified, IValidatable, INotifyDataErrorInfo {

        private object _lock = new object();
        /// <summary>
        /// Maps a property name to its messages; an empty list counts as no error.
        /// </summary>
        private Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        ///
        /// Property HasErrors
        /// 
        private bool _hasErrors;
        public bool HasErrors {
            get { return _hasErrors; }
            private set { SetProperty(ref _hasErrors, value); }
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public IEnumerable GetErrors(string propertyName) {
            List<string> list;
            // Returns null rather than an empty sequence when the property has no entry; a null
            // propertyName makes TryGetValue throw.
            _errors.TryGetValue(propertyName, out list);
            return list;
        }

        /// <summary>
        /// Builds a new flat list, so messages copied up from children lose their property names.
        /// </summary>
        public List<string> GetAllErrors() {
            var r = new List<string>();
            foreach (var errs in _errors.Values) {
                r.AddRange(errs);
            }
            return r;
        }

        public virtual void ClearErrors() {
            if (ChainedProperties != null) {
                foreach (ChainedProperty c in ChainedProperties.Values) {
                    var p = c.PropertyValue as ValidatableBindableBaseWithModified;
                    if (p != null) p.ClearErrors();
                }
            }

            // The keys are copied before Clear so ErrorsChanged can still be raised for every
            // property that had an entry; children are cleared first.
            var keys = _errors.Keys.Select(k => k).ToList();
            _errors.Clear();
            foreach (string k in keys)
                OnErrorsChanged(k);
        }

        public void ClearPropertyErrors([CallerMemberName]string propertyName = null) {
            // ErrorsChanged is raised only if an entry existed.
            if (_errors.ContainsKey(propertyName)) {
                _errors.Remove(propertyName);
                OnErrorsChanged(propertyName);
            }
        }


        /// <summary>
        /// Validate a single property.
        /// If the value is a validatavle bindable base (with errors), add all those errors to the our property.
        /// </summary>
        public bool ValidateProperty(object value, [CallerMemberName] string propertyName = null) {
            if (!OnPreValidateProperty(propertyName)) {
                // A vetoed property drops its old errors and reports false, the same as a failed
                // check.
                ClearPropertyErrors(propertyName);
                return false;
            }

            var childValue = value as ValidatableBindableBaseWithModified;
            if (childValue != null) {
                var res = childValue.Validate();
                // Copy errors of mine to here
                _errors[propertyName] = childValue.GetAllErrors();
                OnErrorsChanged(propertyName);
                return res;
            }

            // Standard approach - validate is standard attributes have been applied
            var context = new ValidationContext(this, null, null);
            context.MemberName = propertyName;
            var results = new List<ValidationResult>();
            Validator.TryValidateProperty(value, context, results);

            // TryValidateProperty checks only attributes on this property; results naming it are
            // grouped by that name, giving at most one group.
            var rs = (from r in results
                      from m in r.MemberNames
                      where m == propertyName
                      select new { r, m }).
                    GroupBy(c => c.m, c => c.r).Select(g => g);

            if (rs.Count() == 0) {
                if (_errors.ContainsKey(propertyName))
                    _errors.Remove(propertyName);
                // ErrorsChanged is still raised when nothing was stored, so listeners refresh
                // after a removal.
                OnErrorsChanged(propertyName);
                return true;
            }

            foreach (var err in rs) {
                List<string> list = err.Select(r => r.ErrorMessage).ToList();
                _errors[err.Key] = list;
                OnErrorsChanged(err.Key);
            }

            return false;
        }

        /// <summary>
        /// Validate this object.
        /// Updates HasErrors property.
        /// </summary>
        /// <returns>True if object has NO errors</returns>
        public bool Validate() {
            var context = new ValidationContext(this, null, null);
            var allResults = new List<ValidationResult>();
            // Passing true makes every attribute run, not only Required.
            Validator.TryValidateObject(this, context, allResults, true);

            // Clear errors that are not in validation results
            foreach (var kv in _errors.ToList()) {
                // An entry is dropped when no result names its key. For example, if _errors holds
                // "Name" and results only name "Age", "Name" goes. Copied child entries go too
                // unless named, and the chained loop below rebuilds them. The ToList snapshot
                // allows removal during the loop.
                if (allResults.All(r => r.MemberNames.All(m => m != kv.Key))) {
                    if (_errors.ContainsKey(kv.Key)) {
                        _errors.Remove(kv.Key);
                    }
                    OnErrorsChanged(kv.Key);
                }
            }

            // Add/update errors in validation results
            var res = from r in allResults
                      from m in r.MemberNames
                      select new { r, m };
            var rs = res.GroupBy(c => c.m, c => c.r).Select(g => g);
            foreach (var err in rs) {
                // A result naming two members lands in both entries; a vetoed property that
                // results still name keeps its earlier messages unchanged.
                if (OnPreValidateProperty(err.Key)) {
                    var list = err.Select(r => r.ErrorMessage).ToList();
                    _errors[err.Key] = list;
                    OnErrorsChanged(err.Key);
                }
            }

            // Also validate any validatable bindable base properties we have
            if (ChainedProperties != null) {
                foreach (ChainedProperty c in ChainedProperties.Values) {
                    var p = c.PropertyValue as ValidatableBindableBaseWithModified;
                    // Each chained child that passes the veto is validated recursively, and its
                    // flattened errors replace the entry, possibly with an empty list.
                    if ((p != null) && OnPreValidateProperty(c.PropertyName)) {
                        p.Validate();
                        // Copy errors of mine to here
                        _errors[c.PropertyName] = p.GetAllErrors();
                        OnErrorsChanged(c.PropertyName);
                    }
                }
            }

            // HasErrors mirrors _errors because each change above was followed by OnErrorsChanged.
            return !HasErrors;
        }

        /// <summary>
        /// Returning false skips a property: ValidateProperty then clears it, while Validate
        /// neither adds nor refreshes its entry.
        /// </summary>
        virtual protected bool OnPreValidateProperty(string propertyName) {
            return true;    // Default - Always allow validation to proceed.
        }

        protected void OnErrorsChanged(string propertyName) {
            // Empty lists are ignored, so a clean child copied up does not set HasErrors.
            HasErrors = _errors.Any(kv => ((kv.Value != null) && (kv.Value.Count > 0)));
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }

        protected override void OnChainedPropertyChanged(object sender, ChainedPropertyChangedEventArgs e) {
            // Only a child's HasErrors change triggers this; its errors are re-copied under
            // e.PropertyName before the base handling runs.
            if ((e?.Args?.PropertyName == "HasErrors")) {
                _UpdateChainedPropertyValidation(e.Sender, e.PropertyName);
            }
            base.OnChainedPropertyChanged(sender, e);
        }

        private void _UpdateChainedPropertyValidation(object propertyValue, string propertyName) {
            var vp = propertyValue as ValidatableBindableBaseWithModified;
            // Values of other types are ignored, leaving any existing entry as it is.
            if (vp != null) {
                _errors[propertyName] = vp.GetAllErrors();
                OnErrorsChanged(propertyName);
            }
        }
    }
}
