/*
 * Shared delegate signatures for card and subunit events, plus enums naming the panel actions and
 * the connection mode in use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Obnotra.Lxi;
using Obnotra.Lxi.Communication;

namespace Obnotra.SoftFrontPanel.Forms
{
    /// <summary>
    /// The data is passed by ref, so a handler may replace the dictionary itself.
    /// </summary>
    public delegate void CardEventHandler(Card card, ref IDictionary<string, object> data);

    public delegate void EventSubClear(int subunitNumber);

    enum SfpAction
    {
        PxiSelected,
        LxiSelected,
        SimulationSelected,
        FindPxiCard,
        FindLxiCard,
        CardOpenned,
        CardPxiClosed,
        CardLxiClosed,
        CardSimulationClosed
    }

    public enum SfpMode
    {
        None,
        Pxi,
        Lxi,
        Simulation
    }

}
