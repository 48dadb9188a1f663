/*
 * Holds a typed list behind a UI Dropdown. Assigning LocalOptionsData turns each item into a label
 * through the overridable GetDataModelString and appends the labels to the dropdown.
 * OnValueChanged maps the picked index back into that list, stores the item as SelectedDataModel
 * and raises OnItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace BridaFen.Pulse.ModuleTest
{
   
    public class DropdownController<T> : BaseDropdownController
    {
        protected List<T> localOptionsData = new List<T>();

        public List<T> LocalOptionsData
        {
            get { return localOptionsData; }
            set {
                // Assigning a list appends its labels. Use ClearDropdownOptions first to replace
                // what the dropdown already shows.
                localOptionsData = value;
                SetupDropdownOptions(localOptionsData); 
            }
        }

        private T currentSelectedDataModel;
        public T SelectedDataModel => currentSelectedDataModel;


        public Action<T> OnItemSelected = (T a) => { };

        protected virtual void SetupDropdownOptions (List<T> options)
        {
            localOptionsData = options;
            // Labels follow the list order, so dropdown index i matches localOptionsData[i].
            List<string> stringOptions = options.Select(x =>  GetDataModelString(x)).ToList();

            dropdown.AddOptions(stringOptions);
            int cachedNumber = dropdown.value;
            dropdown.value = -1; // Reset to ensure the display updates
            dropdown.value = cachedNumber; 
        }

        public void ClearDropdownOptions()
        {
            // Clear all options
            dropdown.ClearOptions();

            dropdown.value = -1;
        }

        /// <summary>
        /// An index at or past the end of the list is ignored: the previous selection stays and no
        /// event fires.
        /// </summary>
        public virtual void OnValueChanged(int itemIndex)
        {
            if (itemIndex < localOptionsData.Count)
            {
                currentSelectedDataModel = localOptionsData[itemIndex];
                OnItemSelected(currentSelectedDataModel);
            }
        }

        protected virtual string GetDataModelString(T dataModel)
        {
            return dataModel.ToString();
        }
    }
}
