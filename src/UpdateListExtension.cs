/*
 * Makes an observable list hold the same strings as a plain list. It removes items that vanished
 * and appends new ones, so unchanged items keep their place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DWIN_DevTools
{
    public sealed class UpdateListExtension
    {
        public static bool Update(System.Collections.ObjectModel.ObservableCollection<string> ToObject, System.Collections.Generic.List<string> FromObject)
        {
            var toDelete = new List<string>();

            foreach (var item in ToObject)
            {
                if (FromObject.Contains(item) == false)
                {
                    toDelete.Add(item);
                }
            }

            foreach (var item in toDelete)
            {
                ToObject.Remove(item);
            }

            // Example: ToObject [A, B] and FromObject [B, C] remove A, then append C, giving [B,
            // C]; new items follow FromObject's order.
            var toAdd = new List<string>();

            foreach (var item in FromObject)
            {
                if (ToObject.Contains(item) == false)
                {
                    toAdd.Add(item);
                }
            }

            foreach (var item in toAdd)
            {
                ToObject.Add(item);
            }

            return true;
        }
    }
}
