// Stand-in for the driver library's device manager and card classes: they reach the simulated
// chassis of SimulatedChassis.cs instead of instruments.
using System;
using System.Collections.Generic;

namespace Obnotra.Lxi
{
    public enum AccessType
    {
        Exclusive,
        Cached
    }

    public abstract class DeviceManager
    {
        private SimulatedChassis chassis;
        private readonly List<Card> cards = new List<Card>();

        public List<Card> Cards => cards;

        public int CardsCount => cards.Count;

        /// <summary>
        /// Finds the chassis at the address (empty: the local PXI chassis); throws when none answers.
        /// The simulated chassis answer at once, so the timeout is not used.
        /// </summary>
        public void Connect(string address, int timeout)
        {
            chassis = SimulatedChassis.Find(address);
            lock (SimulatedChassis.Sync)
            {
                chassis.Clients++;
                foreach (var card in chassis.Cards)
                {
                    cards.Add(CreateCard(card));
                }
            }
        }

        /// <summary>
        /// Closes every card this client opened.
        /// </summary>
        public void Disconnect()
        {
            foreach (var card in cards)
            {
                card.Close();
            }
            cards.Clear();
            if (chassis != null)
            {
                lock (SimulatedChassis.Sync)
                {
                    chassis.Clients--;
                }
                chassis = null;
            }
        }

        internal abstract Card CreateCard(SimulatedCard card);
    }

    public abstract class Card
    {
        internal readonly SimulatedCard Simulated;

        internal Card(SimulatedCard simulated)
        {
            Simulated = simulated;
        }

        public abstract object Info { get; }

        /// <summary>
        /// Throws when another client holds the card.
        /// </summary>
        public void Open(AccessType access)
        {
            lock (SimulatedChassis.Sync)
            {
                if (Simulated.Owner != null && Simulated.Owner != this)
                {
                    throw new InvalidOperationException("The card is in use by another client.");
                }
                Simulated.Owner = this;
                Simulated.Access = access;
            }
        }

        public void Close()
        {
            lock (SimulatedChassis.Sync)
            {
                if (Simulated.Owner == this)
                {
                    Simulated.Owner = null;
                }
            }
        }

        internal void CheckOpen()
        {
            if (Simulated.Owner != this)
            {
                throw new InvalidOperationException("The card is not open.");
            }
        }
    }
}
