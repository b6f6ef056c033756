// Stand-in for the driver library's card family classes: cards, card information and output
// subunits of the simulated chassis (SimulatedChassis.cs).
using System.Collections.Generic;
using System.Linq;

namespace Obnotra.Lxi.Piplx
{
    public class PiplxManager : DeviceManager
    {
        internal override Card CreateCard(SimulatedCard card)
        {
            return new PiplxCard(card);
        }
    }

    public class PiplxCard : Card
    {
        private readonly PiplxCardInfo info;

        internal PiplxCard(SimulatedCard simulated) : base(simulated)
        {
            info = new PiplxCardInfo(this);
            OutputSubunits = simulated.Subunits.Select(s => s.Type == SubunitType.Resistor
                ? (Subunit)new ResistorSubunit(this, s)
                : new GeneralSwitchSubunit(this, s)).ToList();
        }

        public override object Info => info;

        public List<Subunit> OutputSubunits { get; }
    }

    public class PiplxCardInfo
    {
        private readonly PiplxCard card;

        internal PiplxCardInfo(PiplxCard card)
        {
            this.card = card;
        }

        public string TypeCode => card.Simulated.TypeCode;

        public int Bus => card.Simulated.Bus;

        public int Device => card.Simulated.Device;

        /// <summary>
        /// A simulated card has no faults to report.
        /// </summary>
        public string Diagnostic()
        {
            return "No faults";
        }

        public string Status()
        {
            lock (SimulatedChassis.Sync)
            {
                if (card.Simulated.Owner == null)
                {
                    return "Closed";
                }
                return (card.Simulated.Owner == card ? "Open, " : "In use by another client, ")
                    + card.Simulated.Access.ToString().ToLower() + " access";
            }
        }
    }

    public enum SubunitType
    {
        Resistor,
        Switch
    }

    public abstract class Subunit
    {
        private readonly PiplxCard card;
        private readonly SimulatedSubunit simulated;

        internal Subunit(PiplxCard card, SimulatedSubunit simulated)
        {
            this.card = card;
            this.simulated = simulated;
        }

        public SubunitType SubunitType => simulated.Type;

        public int BitsCount => simulated.Bits;

        /// <summary>
        /// Returns the subunit's bits as the card holds them.
        /// </summary>
        public int[] ViewSubunit()
        {
            lock (SimulatedChassis.Sync)
            {
                card.CheckOpen();
                return new[] { simulated.Data };
            }
        }

        /// <summary>
        /// Bits past the subunit's width are dropped.
        /// </summary>
        public void WriteSubunit(int[] data)
        {
            lock (SimulatedChassis.Sync)
            {
                card.CheckOpen();
                simulated.Data = data[0] & simulated.Mask;
            }
        }

        /// <summary>
        /// Bit numbers start from 1.
        /// </summary>
        public void OperateBit(int bit, bool action)
        {
            lock (SimulatedChassis.Sync)
            {
                card.CheckOpen();
                if (bit < 1 || bit > simulated.Bits)
                {
                    throw new System.ArgumentOutOfRangeException(nameof(bit));
                }
                simulated.Data = action ? simulated.Data | (1 << (bit - 1)) : simulated.Data & ~(1 << (bit - 1));
            }
        }
    }

    /// <summary>
    /// A set bit bypasses its resistor.
    /// </summary>
    public class ResistorSubunit : Subunit
    {
        internal ResistorSubunit(PiplxCard card, SimulatedSubunit simulated) : base(card, simulated)
        {
        }
    }

    public class SwitchSubunit : Subunit
    {
        internal SwitchSubunit(PiplxCard card, SimulatedSubunit simulated) : base(card, simulated)
        {
        }
    }

    public class GeneralSwitchSubunit : SwitchSubunit
    {
        internal GeneralSwitchSubunit(PiplxCard card, SimulatedSubunit simulated) : base(card, simulated)
        {
        }
    }
}
