/*
 * Shows a modal wait dialog while a load, save or remove request to an item manager is in
 * progress, then closes with the outcome. Each constructor subscribes to the manager's reply
 * events before it sends the request, so a quick reply is not missed. The reply handlers first
 * check whether the reply belongs to this request. If it does, they store an IReplyResult under a
 * lock and enqueue a state in a MatrixStateQueue. A timer tick polls that queue, and the queue's
 * events close the form with OK, or show an error or timeout message and close it with Cancel.
 * Callers read ReplyResult after the dialog returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RouterManualControl.CommonForms
{
    /// <summary>
    /// Форма ожидания загрузки и отображения данных.
    /// </summary>
    public partial class AsyncRequestForm : Form
    {
        #region Fields

        // Текущий тип асинхронного запроса.
        private AsyncEventType asyncEventType;

        // Текущий менеджер.
        private ICustomItemManager currentManager;

        /// <summary>
        /// Handlers never close the form themselves: they only enqueue states here, and the states
        /// are acted on when the timer tick calls CheckQueueState.
        /// </summary>
        private MatrixStateQueue StateQueue = new MatrixStateQueue();

        // Результат загрузки данных.
        private IReplyResult specifyResult = new EmptyResult();

        // Локер.
        private object resultLocker = new object();

        // Ids of the items that the request is about: a reply about other items answers another
        // request.
        private List<string> requestedIds = new List<string>();
        
        #endregion

        #region Properties

        /// <summary>
        /// Получить результат загрузки данных.
        /// </summary>
        public IReplyResult ReplyResult
        {
            // Stays an EmptyResult until a matching reply or the Cancel button replaces it.
            get { return specifyResult; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="manager">Менеджер сообщений.</param>
        public AsyncRequestForm(ICustomItemManager manager)
        {
            // Every constructor follows the same order: start the polling timer, store the manager
            // and request type, set the title, and subscribe, all before the request is sent.
            InitializeComponent();
            LoadDataCheckTimer.Enabled = true;
            pictureBoxProgress.BackColor = System.Drawing.Color.Transparent;
            currentManager = manager;
            asyncEventType = AsyncEventType.LoadData;
            UpdateTitle();
            SubscribeEvent();
            // A load has no item ids, so IsReplyTo accepts only replies about a null item, plus
            // OnReplyItemsLoaded.
            currentManager.LoadItems();
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="manager">Менеджер сообщений.</param>
        /// <param name="eventType">Тип обработки.</param>
        /// <param name="customItem">Сообщение.</param>
        public AsyncRequestForm(ICustomItemManager manager, AsyncEventType eventType, MatrixTypes.ICustomItem customItem)
        {
            InitializeComponent();
            LoadDataCheckTimer.Enabled = true;
            pictureBoxProgress.BackColor = System.Drawing.Color.Transparent;
            currentManager = manager;
            asyncEventType = eventType;
            UpdateTitle();
            SubscribeEvent();
            // The id is recorded before the save call so that IsReplyTo can match even a reply
            // raised during that call.
            requestedIds.Add(customItem.Id);
            switch (eventType)
            {
                case AsyncEventType.SaveData:
                    {
                        currentManager.TrySaveItem(customItem);
                        break;
                    }
                case AsyncEventType.RemoveData:
                    {
                        currentManager.TrySaveItem(customItem);
                        break;
                    }
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="manager">Менеджер сообщений.</param>
        /// <param name="eventType">Тип обработки.</param>
        /// <param name="customItems">Список сообщений.</param>
        public AsyncRequestForm(ICustomItemManager manager, AsyncEventType eventType, List<MatrixTypes.ICustomItem> customItems)
        {
            InitializeComponent();
            LoadDataCheckTimer.Enabled = true;
            pictureBoxProgress.BackColor = System.Drawing.Color.Transparent;
            currentManager = manager;
            asyncEventType = eventType;
            UpdateTitle();
            SubscribeEvent();
            // Every item's id is recorded, so a reply about any one of them counts as a reply to
            // this form.
            customItems.ForEach(item => requestedIds.Add(item.Id));
            switch (eventType)
            {
                case AsyncEventType.SaveData:
                    {
                        currentManager.TrySaveItems(customItems);
                        break;
                    }
                case AsyncEventType.RemoveData:
                    {
                        currentManager.TrySaveItems(customItems);
                        break;
                    }
            }
        }

        /// <summary>
        /// Subscribes the queue's events to the closing handlers and the manager's reply events to
        /// the result handlers; OnFormClosed removes the same set.
        /// </summary>
        private void SubscribeEvent()
        {
            StateQueue.OnMatrixStateItemsLoadedEvent += new MatrixQueueStateEvent(OnMatrixStateItemsLoadedEvent);
            StateQueue.OnMatrixStateErrorEvent += new MatrixQueueStateEvent(OnMatrixStateErrorEvent);
            StateQueue.OnMatrixStateTimeoutEvent += new MatrixQueueStateEvent(OnMatrixStateTimeoutEvent);
            currentManager.OnReplyItemsLoaded += new CustomItemEvent(OnReplyItemsLoaded);
            currentManager.OnReplyError += new ReplyErrorEvent(OnReplyError);
            currentManager.OnReplyTimeout += new ReplyEvent(OnReplyTimeout);
            currentManager.OnReplyValue += new ReplyEvent(OnReplyValue);
            currentManager.OnReplyValues += new ReplyEvents(OnReplyValues);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Обновить заголовок формы.
        /// </summary>
        private void UpdateTitle()
        {
            // Types not listed leave the designer's title and label text unchanged.
            switch (asyncEventType)
            {
                case AsyncEventType.LoadData:
                    {
                        this.Text = Properties.Resources.DataLoading;
                        this.TitleLabel.Text = Properties.Resources.DataLoadingProcess;
                        break;
                    }
                case AsyncEventType.SaveData:
                    {
                        this.Text = Properties.Resources.DataSaving;
                        this.TitleLabel.Text = Properties.Resources.DataSavingProcess;
                        break;
                    }
                case AsyncEventType.RemoveData:
                    {
                        this.Text = Properties.Resources.DataDeleting;
                        this.TitleLabel.Text = Properties.Resources.DataDeletingProcess;
                        break;
                    }
            }
        }

        /// <summary>
        /// Обработчик успешного выполнения одиночного асинхронного запроса.
        /// </summary>
        /// <param name="item">Сообщение.</param>
        private void OnReplyValue(MatrixTypes.ICustomItem item)
        {
            // Replies about other items belong to other requests and are ignored, for example a
            // reply about "c" while this form saves "a" and "b".
            if (!IsReplyTo(item))
                return;
            UpdateReplyResult(new SuccessResult(item));
            StateQueue.AddStateToQueue(MatrixQueueState.ItemsLoaded);
        }

        /// <summary>
        /// Обработчик успешного выполнения списочного асинхронного запроса.
        /// </summary>
        /// <param name="items">Список сообщений.</param>
        private void OnReplyValues(List<MatrixTypes.ICustomItem> items)
        {
            // A single matching item in the list is enough; for example, a reply with "c" and "a"
            // is accepted for a request about "a", and the whole list becomes the result.
            if (!items.Exists(IsReplyTo))
                return;
            UpdateReplyResult(new SuccessResult(items));
            StateQueue.AddStateToQueue(MatrixQueueState.ItemsLoaded);
        }

        /// <summary>
        /// Обработчик неуспешной обработки события.
        /// </summary>
        /// <param name="item">Сообщение.</param>
        private void OnReplyTimeout(MatrixTypes.ICustomItem item)
        {
            if (!IsReplyTo(item))
                return;
            UpdateReplyResult(new TimeoutResult());
            StateQueue.AddStateToQueue(MatrixQueueState.Timeout);
        }

        /// <summary>
        /// Обработчик ошибки, возникшей во время асинхронного запроса.
        /// </summary>
        /// <param name="item">Сообщение.</param>
        /// <param name="error">Ошибка.</param>
        private void OnReplyError(MatrixTypes.ICustomItem item, IReplyError error)
        {
            if (!IsReplyTo(item))
                return;
            // OnMatrixStateErrorEvent later reads the error back from this result, so the result
            // must be stored before the Error state is queued.
            UpdateReplyResult(new ErrorResult(error));
            StateQueue.AddStateToQueue(MatrixQueueState.Error);
        }

        /// <summary>
        /// Обработчик закрытия формы
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is stopped first so that no further queue check runs on the closed form.
            this.LoadDataCheckTimer.Enabled = false;
            if (currentManager != null)
            {
                // A newly created delegate still removes the earlier handler, because delegates
                // compare by target and method; without this the manager would keep calling into
                // the closed form and keep it referenced.
                currentManager.OnReplyItemsLoaded -= new CustomItemEvent(OnReplyItemsLoaded);
                currentManager.OnReplyError -= new ReplyErrorEvent(OnReplyError);
                currentManager.OnReplyTimeout -= new ReplyEvent(OnReplyTimeout);
                currentManager.OnReplyValue -= new ReplyEvent(OnReplyValue);
                currentManager.OnReplyValues -= new ReplyEvents(OnReplyValues);
            }
            StateQueue.OnMatrixStateItemsLoadedEvent -= new MatrixQueueStateEvent(OnMatrixStateItemsLoadedEvent);
            StateQueue.OnMatrixStateErrorEvent -= new MatrixQueueStateEvent(OnMatrixStateErrorEvent);
            StateQueue.OnMatrixStateTimeoutEvent -= new MatrixQueueStateEvent(OnMatrixStateTimeoutEvent);
        }

        /// <summary>
        /// Обработчик успешного завершения асинхронного запроса.
        /// </summary>
        /// <param name="entity">Сущность с сообщениями.</param>
        private void OnReplyItemsLoaded(ICustomItemEntity entity)
        {
            // A bulk load reply carries no item ids, so the only check is that this form was
            // opened for loading.
            if (asyncEventType != AsyncEventType.LoadData)
                return;
            UpdateReplyResult(new SuccessResult(entity.Items.Collections()));
            StateQueue.AddStateToQueue(MatrixQueueState.ItemsLoaded);
        }

        /// <summary>
        /// Обработчик на таймер проверяющий, загружены ли данные с матрицы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoadDataCheckTimerTick(Object sender, EventArgs e)
        {
            // Raises whichever queue event matches the states queued since the last tick, which
            // leads to CloseForm.
            StateQueue.CheckQueueState();
        }
        /// <summary>
        /// Закрыть форму
        /// </summary>
        /// <param name="result"></param>
        private void CloseForm(DialogResult result)
        {
            // The DialogResult is set before Close so that the caller sees OK or Cancel.
            this.DialogResult = result;
            this.Close();
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // A cancelled wait is reported to the caller as a timeout result; setting DialogResult
            // then ends the modal dialog.
            specifyResult = new TimeoutResult();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Supplies the operation wording for the error and timeout messages; it returns an empty
        /// string for a type not listed.
        /// </summary>
        private string GetErrorProcTypeAsText()
        {
            switch (this.asyncEventType)
            {
                case AsyncEventType.LoadData: return Properties.Resources.ErrorWhenDataLoading;
                case AsyncEventType.SaveData: return Properties.Resources.ErrorWhenDataSaving;
                case AsyncEventType.RemoveData: return Properties.Resources.ErrorWhenDataDeleting;
                default: return string.Empty;
            }
        }
        private void OnMatrixStateItemsLoadedEvent()
        {
            CloseForm(System.Windows.Forms.DialogResult.OK);
        }

        private void OnMatrixStateErrorEvent()
        {
            // The cast expects that the stored result is the ErrorResult written by OnReplyError,
            // whose SpecifyResult holds the IReplyError.
            var error = (IReplyError)specifyResult.SpecifyResult;
            MessageBox.Show(this, string.Format(Properties.Resources.ErrorWhen, GetErrorProcTypeAsText(), error.Text),
                Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            CloseForm(System.Windows.Forms.DialogResult.Cancel);
            return;
        }

        private void OnMatrixStateTimeoutEvent()
        {
            MessageBox.Show(this, string.Format(Properties.Resources.TimeoutWhen, GetErrorProcTypeAsText()),
                Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            CloseForm(System.Windows.Forms.DialogResult.Cancel);
            return;
        }

        /// <summary>
        /// Whether a reply about the item answers this form's request; a load is answered about
        /// no item.
        /// </summary>
        private bool IsReplyTo(MatrixTypes.ICustomItem item)
        {
            // A null item counts only for a load; otherwise the item's id must be one of the
            // requested ids.
            return item == null ? asyncEventType == AsyncEventType.LoadData : requestedIds.Contains(item.Id);
        }

        /// <summary>
        /// Обновить результат.
        /// </summary>
        /// <param name="result">Результат.</param>
        private void UpdateReplyResult(IReplyResult result)
        {
            // Writes to the shared result go through one lock, so the handlers never interleave
            // their writes.
            lock(resultLocker)
            {
                specifyResult = result;
            }
        }
        #endregion
    }
}
