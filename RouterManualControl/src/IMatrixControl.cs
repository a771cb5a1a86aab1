using System;
using System.Collections.Generic;
using MatrixTypes;

namespace RouterManualControl
{
    /// <summary>
    /// A router matrix as the plugins and dialogs command it. The pin, route and indicator lists
    /// are replaced, never changed, when the matrix reports; OnMatrixStateChanged then follows,
    /// on the thread that got the report.
    /// </summary>
    public interface IMatrixControl
    {
        ICustomItemManager MacrosManager { get; }
        ICustomItemManager PresetManager { get; }
        List<MatrixPin> InputPins { get; }
        List<MatrixPin> OutputPins { get; }
        List<Commutation> Commutations { get; }
        List<IIndicatorData> Indicators { get; }
        event Action OnMatrixStateChanged;
        /// <summary>
        /// Asks the matrix to make or remove the route; the routes are reported back.
        /// </summary>
        void SetCommutation(Commutation commutation);
    }

    /// <summary>
    /// A pin that is none of the matrix's: the reset entry of an input list.
    /// </summary>
    public class FakeMatrixPin : MatrixPin
    {
        public FakeMatrixPin(string id, string userName)
        {
            Id = id;
            UserName = userName;
        }
    }

    public static class PflHelper
    {
        /// <summary>
        /// Routes src to the PFL output dst; a pin without an id takes the PFL output off.
        /// Nothing happens while no PFL output is set.
        /// </summary>
        public static void SetPfl(IMatrixControl matrix, MatrixPin dst, MatrixPin src)
        {
            if (dst == null)
                return;
            matrix.SetCommutation(new Commutation { InputPin = src, OutputPin = dst,
                Action = string.IsNullOrEmpty(src.Id) ? MixAction.Remove : MixAction.NoMixDealerDriven });
        }
    }

    /// <summary>
    /// Порядок колонок главной панели: входы перед выходами (Direct) или после них (Back).
    /// </summary>
    public enum MainPanelViewDirection
    {
        Direct,
        Back
    }

    /// <summary>
    /// Настройки отображения главной панели.
    /// </summary>
    public class MatrixUISettings
    {
        public MainPanelViewDirection ViewDirection { get; set; }
    }

    /// <summary>
    /// The output that PFL (pre-fade listening) sends an input to.
    /// </summary>
    public class PflSettings
    {
        public MatrixPin DstPin { get; set; }
    }

    /// <summary>
    /// Общие настройки плагинов управления матричными коммутаторами.
    /// </summary>
    public class CommonSettings
    {
        public PflSettings CurrentPfl { get; } = new PflSettings();
    }
}
