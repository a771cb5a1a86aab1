/*
 * A Solrovan action whose ID, text and image are fixed at construction; executing it shows the
 * common plugin settings form modally and disposes it when the dialog closes.
 */
using System;
using System.Drawing;
using Solrovan.Actions;

namespace RouterManualControl.CmnSettings
{
    /// <summary>
    /// Действие "общие настройки плагинов управления матричными коммутаторами": opens them.
    /// </summary>
    public class CmnPlugSettingsAction : IAction
    {
        public CmnPlugSettingsAction(string id, Image img, string text)
        {
            ID = id;
            Image = img;
            Text = text;
        }

        public string ID { get; private set; }
        public string Text { get; private set; }
        public Image Image { get; private set; }

        public void Execute()
        {
            using (CmnPlugSettingsForm form = new CmnPlugSettingsForm())
                form.ShowDialog();
        }
    }
}
