/*
 * Non-generic comparer that orders DeviceInfo objects by one property chosen by name, in either
 * direction. The name is matched case-insensitively. SortProperty and SortAscDirection can be
 * changed between sorts, so the same comparer can re-sort by another column or direction.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Obnotra.Lxi.Communication;


namespace Obnotra.SoftFrontPanel.Utility
{
    public class PiDeviceComparer : IComparer
    {
        #region Private members
        private string sortProperty;
        private bool sortAscDirection;
        #endregion

        /// <summary>
        /// sortProperty is the property name. Sorting starts ascending.
        /// </summary>
        public PiDeviceComparer(string sortProperty)
        {
            this.sortProperty = sortProperty;
            this.sortAscDirection = true;
        }

        #region Public properties
        public string SortProperty
        {
            set { sortProperty = value; }
            get { return sortProperty; }
        }

        public bool SortAscDirection
        {
            set { this.sortAscDirection = value; }
            get { return this.sortAscDirection; }
        }
        #endregion

        #region Public interface

        /// <summary>
        /// Both arguments must be DeviceInfo: the as casts give null for anything else, and the
        /// first member access then throws. A null SortProperty also throws at ToLower.
        /// </summary>
        public int Compare(object x, object y)
        {
            int result = 0;

            DeviceInfo first = x as DeviceInfo;
            DeviceInfo second = y as DeviceInfo;

            switch (this.sortProperty.ToLower())
            {
                case "name":
                    // String.Compare is culture-sensitive and orders a null string before any
                    // non-null one.
                    result = String.Compare(first.Name, second.Name);
                    break;

                case "host":
                    result = String.Compare(first.Host, second.Host);
                    break;

                case "serialnumber":
                    result = String.Compare(first.SerialNumber, second.SerialNumber);
                    break;

                case "model":
                    result = String.Compare(first.Model, second.Model);
                    break;

                case "firmwareversion":
                    result = String.Compare(first.Firmware, second.Firmware);
                    break;

                case "description":
                    result = String.Compare(first.Description, second.Description);
                    break;

                case "lxiclass":
                    // Compared by text form, so the order is alphabetical on that text rather than
                    // by the underlying value.
                    result = String.Compare(first.LxiClass.ToString(), second.LxiClass.ToString());
                    break;

                case "version":
                    result = String.Compare(first.Version, second.Version);
                    break;

                case "rpcport":
                    // Numeric properties use CompareTo, so their order is by value.
                    result = first.RpcPort.CompareTo(second.RpcPort);
                    break;

                case "echoport":
                    result = first.EchoPort.CompareTo(second.EchoPort);
                    break;

                case "cardscount":
                    result = first.CardsCount.CompareTo(second.CardsCount);
                    break;

                case "openedcardscount":
                    result = first.OpenedCardsCount.CompareTo(second.OpenedCardsCount);
                    break;

                case "clientscount":
                    result = first.ClientsCount.CompareTo(second.ClientsCount);
                    break;

                // An unknown property name makes every pair compare equal, so sorting gives no
                // defined order.
                default:
                    result = 0;
                    break;
            }

            // Descending swaps the sign and also reduces the result to -1 or 1; for example, a
            // String.Compare result of 1 becomes -1. Ascending returns the raw value, and 0 stays
            // 0 in both directions.
            if (!this.sortAscDirection)
            { 
                if (result > 0)
                    result = -1;
                else if (result < 0)
                    result = 1;
            }

            return result;
        }
        #endregion
    }
}
