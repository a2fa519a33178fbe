/*
 * Collects many application-wide notifications in one object. For each one, a delegate type fixes
 * the handler signature, a public event lets any holder of the instance subscribe, and a public
 * method invokes that event with its arguments unchanged. C# lets only the declaring class invoke
 * an event, so code elsewhere signals by calling these methods. Every raiser runs the subscribed
 * handlers synchronously on the calling thread, in subscription order, and does nothing when none
 * is attached. The events are independent, so raising one never raises another, and sequences such
 * as start followed by end are left to the callers. FormClosedEvent alone does extra work, forcing
 * a garbage collection after its handlers.
 */
using System;
using System.Drawing;

namespace fentavo.shared
{
    /// <summary>
    /// Holds no state beyond the subscriber lists of its events. A handler only hears raises made
    /// on the same instance it subscribed to, so publisher and subscriber must share one instance.
    /// </summary>
    public class FentavoEventHandler
    {
        /// <summary>
        /// Uses the (object sender, EventArgs e) shape, so an existing handler with that signature
        /// can be attached as a method group. The delegate type is still distinct from EventHandler
        /// and from the other delegates here, so a delegate instance of one type cannot be added to
        /// another event without wrapping it.
        /// </summary>
        public delegate void OnPruefungGesamtergebnisChangeEvent(object sender, EventArgs e);

        /// <summary>
        /// Field-like event: outside code can only add or remove handlers with += and -=. Invoking
        /// or clearing it is possible only inside this class, which is why the public raiser below
        /// exists.
        /// </summary>
        public event OnPruefungGesamtergebnisChangeEvent OnPruefungGesamtergebnisChange;

        /// <summary>
        /// Passes sender and e through untouched, and with no subscriber it returns without effect.
        /// The method name is spelled with ü while the event name uses ue, so a search for one
        /// spelling misses the other.
        /// </summary>
        public void PrüfungGesamtergebnisChangeEvent(object sender, EventArgs e)
        {
            // ReSharper disable once UseNullPropagation
            if (OnPruefungGesamtergebnisChange != null)
            {
                // Invokes the multicast delegate, so handlers run one after another on the
                // caller's thread. If one throws, the later handlers are skipped and the exception
                // reaches whoever called this method; the same holds for every raiser below.
                OnPruefungGesamtergebnisChange(sender, e);
            }
        }

        /// <summary>
        /// Carries only a Guid, so subscribers get no reference to the form and have to match the
        /// id against their own.
        /// </summary>
        public delegate void OnPPlanFormActivatedEvent(Guid PPlanFormGuid);
        public event OnPPlanFormActivatedEvent OnPPlanFormActivated;

        /// <summary>
        /// Returns void, so the raiser learns nothing about whether or how the handlers reacted.
        /// </summary>
        public void PPlanFormActivatedEvent(Guid PPlanFormGuid)
        {
            if (OnPPlanFormActivated != null)
            {
                OnPPlanFormActivated(PPlanFormGuid);
            }
        }

        /// <summary>
        /// Arguments are forwarded in this order. Barcode and Pruefart may arrive null or empty,
        /// because nothing here checks them.
        /// </summary>
        public delegate void OnPPlanRunCmdEvent(Guid PPlanGuid, string Barcode, string Pruefart);
        public event OnPPlanRunCmdEvent OnPPlanRunCmd;

        /// <summary>
        /// Does not raise OnPPlanRunCmdEnd; the end notification needs a separate call to
        /// PPlanRunCmdEndEvent.
        /// </summary>
        public void PPlanRunCmdEvent(Guid PPlanGuid, string Barcode, string Pruefart)
        {
            if (OnPPlanRunCmd != null)
            {
                OnPPlanRunCmd(PPlanGuid, Barcode, Pruefart);
            }
        }

        /// <summary>
        /// Carries only the plan Guid, without the Barcode or Pruefart given at the start.
        /// Subscribers that need those values have to keep them from the earlier OnPPlanRunCmd
        /// call.
        /// </summary>
        public delegate void OnPPlanRunCmdEndEvent(Guid PPlanGuid);
        public event OnPPlanRunCmdEndEvent OnPPlanRunCmdEnd;

        public void PPlanRunCmdEndEvent(Guid PPlanGuid)
        {
            if (OnPPlanRunCmdEnd != null)
            {
                OnPPlanRunCmdEnd(PPlanGuid);
            }
        }

        /// <summary>
        /// Argument order is plan Guid, then task Guid. OnPPlanTaskSelectedInTaskList and
        /// OnLogEntrySelected use the reverse order, and because both parameters are Guid, a
        /// swapped call still compiles.
        /// </summary>
        public delegate void OnTaskEntryEvent(Guid PPLanGuid, Guid TaskGuid);
        public event OnTaskEntryEvent OnTaskEntry;

        /// <summary>
        /// Entry and exit are separate events and this class enforces no pairing. A TaskEntryEvent
        /// without a matching TaskExitEvent goes unnoticed here.
        /// </summary>
        public void TaskEntryEvent(Guid PPLanGuid, Guid TaskGuid)
        {
            if (OnTaskEntry != null)
            {
                OnTaskEntry(PPLanGuid, TaskGuid);
            }
        }

        /// <summary>
        /// Same plan-then-task order as OnTaskEntryEvent.
        /// </summary>
        public delegate void OnTaskExitEvent(Guid PplanGuid, Guid TaskGuid);
        public event OnTaskExitEvent OnTaskExit;

        public void TaskExitEvent(Guid PplanGuid, Guid TaskGuid)
        {
            if (OnTaskExit != null)
            {
                OnTaskExit(PplanGuid, TaskGuid);
            }
        }

        /// <summary>
        /// Carries only a text string, with no plan or task Guid attached.
        /// </summary>
        public delegate void OnPPlanRunCmdNextStepEvent(string Text);
        public event OnPPlanRunCmdNextStepEvent OnPPlanRunCmdNextStep;

        public void PPlanRunCmdNextStepEvent(string Text)
        {
            if (OnPPlanRunCmdNextStep != null)
            {
                OnPPlanRunCmdNextStep(Text);
            }
        }

        /// <summary>
        /// Closing counterpart of OnPPlanFormActivated, keyed by the same kind of form Guid. Unlike
        /// FormClosedEvent further down, raising it does not trigger a garbage collection.
        /// </summary>
        public delegate void OnPPlanFormClosedEvent(Guid PPlanFormGuid);
        public event OnPPlanFormClosedEvent OnPPlanFormClosed;

        public void PPlanFormClosedEvent(Guid PPlanFormGuid)
        {
            if (OnPPlanFormClosed != null)
            {
                OnPPlanFormClosed(PPlanFormGuid);
            }
        }

        /// <summary>
        /// Task Guid comes first here, the reverse of OnTaskEntry and OnTaskExit.
        /// </summary>
        public delegate void OnPPlanTaskSelectedInTaskListEvent(Guid TaskGuid, Guid PPlanGuid);
        public event OnPPlanTaskSelectedInTaskListEvent OnPPlanTaskSelectedInTaskList;

        public void PPlanTaskSelectedInTaskListEvent(Guid TaskGuid, Guid PPlanGuid)
        {
            if (OnPPlanTaskSelectedInTaskList != null)
            {
                OnPPlanTaskSelectedInTaskList(TaskGuid, PPlanGuid);
            }
        }

        /// <summary>
        /// This event and OnPPlanLoad below use the sender/EventArgs shape. Any payload therefore
        /// travels in sender or in an EventArgs subclass, which subscribers recover by casting.
        /// </summary>
        public delegate void OnPPlanLoadFromDbSelectedInPPlanListEvent(object sender, EventArgs e);
        public event OnPPlanLoadFromDbSelectedInPPlanListEvent OnPPlanLoadFromDbSelectedInPPlanList;

        public void PPlanLoadFromDbSelectedInPPlanListEvent(object sender, EventArgs e)
        {
            if (OnPPlanLoadFromDbSelectedInPPlanList != null)
            {
                OnPPlanLoadFromDbSelectedInPPlanList(sender, e);
            }
        }

        /// <summary>
        /// Node is typed object, so each subscriber casts it to the type it expects. A failing cast
        /// throws inside the handler and propagates out of PPlanNodesSelectedEvent.
        /// </summary>
        public delegate void OnPPlanNodesSelectedEvent(Object Node);
        public event OnPPlanNodesSelectedEvent OnPPlanNodesSelected;

        public void PPlanNodesSelectedEvent(Object Node)
        {
            if (OnPPlanNodesSelected != null)
            {
                OnPPlanNodesSelected(Node);
            }
        }

        public delegate void OnPPlanSaveDrawingEvent(Guid PPlanGuid);
        public event OnPPlanSaveDrawingEvent OnPPlanSaveDrawing;

        public void PPlanSaveDrawingEvent(Guid PPlanGuid)
        {
            if (OnPPlanSaveDrawing != null)
            {
                OnPPlanSaveDrawing(PPlanGuid);
            }
        }

        /// <summary>
        /// TaskList is typed object, and the same reference is handed to every handler. If one
        /// handler changes the list, the later handlers see the change.
        /// </summary>
        public delegate void OnPPlanLoadedEvent(object TaskList, Guid PPlanGuid);
        public event OnPPlanLoadedEvent OnPPlanLoaded;

        public void PPlanLoadedEvent(object TaskList, Guid PPlanGuid)
        {
            if (OnPPlanLoaded != null)
            {
                OnPPlanLoaded(TaskList, PPlanGuid);
            }
        }

        public delegate void OnPPlanLoadEvent(object sender, EventArgs e);
        public event OnPPlanLoadEvent OnPPlanLoad;

        public void PPlanLoadEvent(object sender, EventArgs e)
        {
            if (OnPPlanLoad != null)
            {
                OnPPlanLoad(sender, e);
            }
        }

        /// <summary>
        /// Same signature as OnPPlanLoadedEvent but a separate delegate type and event. Raising one
        /// never raises the other.
        /// </summary>
        public delegate void OnTaskReLoadedEvent(object TaskList, Guid PPlanGuid);
        public event OnTaskReLoadedEvent OnTaskReLoaded;

        public void TaskReLoadedEvent(object TaskList, Guid PPlanGuid)
        {
            if (OnTaskReLoaded != null)
            {
                OnTaskReLoaded(TaskList, PPlanGuid);
            }
        }

        /// <summary>
        /// Carries only the plan Guid, without the task list that OnTaskReLoaded delivers.
        /// </summary>
        public delegate void OnTaskReLoadedActionEvent(Guid PPlanGuid);
        public event OnTaskReLoadedActionEvent OnTaskReLoadedAction;

        public void TaskReLoadedActionEvent(Guid PPlanGuid)
        {
            if (OnTaskReLoadedAction != null)
            {
                OnTaskReLoadedAction(PPlanGuid);
            }
        }

        public delegate void OnFormActivateByNodeSelectEvent(object sender, EventArgs e);
        public event OnFormActivateByNodeSelectEvent OnFormActivateByNodeSelect;

        public void FormActivateByNodeSelectEvent(object sender, EventArgs e)
        {
            if (OnFormActivateByNodeSelect != null)
            {
                OnFormActivateByNodeSelect(sender, e);
            }
        }

        public delegate void OnPPlanCheckNodesEvent(object sender, EventArgs e);
        public event OnPPlanCheckNodesEvent OnPPlanCheckNodes;

        public void PPlanCheckNodesEvent(object sender, EventArgs e)
        {
            if (OnPPlanCheckNodes != null)
            {
                OnPPlanCheckNodes(sender, e);
            }
        }

        /// <summary>
        /// NewDescription is forwarded as given, including null or empty strings.
        /// </summary>
        public delegate void OnTaskDescriptionChangedEvent(Guid TaskGuid, string NewDescription);
        public event OnTaskDescriptionChangedEvent OnTaskDescriptionChanged;

        public void TaskDescriptionChangedEvent(Guid TaskGuid, string NewDescription)
        {
            if (OnTaskDescriptionChanged != null)
            {
                OnTaskDescriptionChanged(TaskGuid, NewDescription);
            }
        }

        /// <summary>
        /// One event carries both true and false, so subscribers branch on bTestStop themselves.
        /// </summary>
        public delegate void OnTestStopEvent(bool bTestStop);
        public event OnTestStopEvent OnTestStop;

        public void TestStopEvent(bool bTestStop)
        {
            if (OnTestStop != null)
            {
                OnTestStop(bTestStop);
            }
        }

        /// <summary>
        /// OnTestBreak and OnTestFailed are distinct events with identical signatures. A subscriber
        /// interested in both has to attach to each.
        /// </summary>
        public delegate void OnTestBreakEvent(object sender, EventArgs e);
        public event OnTestBreakEvent OnTestBreak;

        public void TestBreakEvent(object sender, EventArgs e)
        {
            if (OnTestBreak != null)
            {
                OnTestBreak(sender, e);
            }
        }

        public delegate void OnTestFailedEvent(object sender, EventArgs e);
        public event OnTestFailedEvent OnTestFailed;

        public void TestFailedEvent(object sender, EventArgs e)
        {
            if (OnTestFailed != null)
            {
                OnTestFailed(sender, e);
            }
        }

        /// <summary>
        /// Task Guid first and plan Guid second, the same order as OnPPlanTaskSelectedInTaskList.
        /// </summary>
        public delegate void OnLogEntrySelectedEvent(Guid TaskGuid, Guid PPlanGuid);
        public event OnLogEntrySelectedEvent OnLogEntrySelected;

        public void LogEntrySelectedEvent(Guid TaskGuid, Guid PPlanGuid)
        {
            if (OnLogEntrySelected != null)
            {
                OnLogEntrySelected(TaskGuid, PPlanGuid);
            }
        }

        /// <summary>
        /// Color is System.Drawing.Color, which is why System.Drawing is imported. It is a struct,
        /// so each handler invocation receives its own copy of the value.
        /// </summary>
        public delegate void OnNewLogEntryEvent(string text, Color color);
        public event OnNewLogEntryEvent OnNewLogEntry;

        public void NewLogEntryEvent(string text, Color color)
        {
            // The this. qualifier here and in the following raisers changes nothing; it names the
            // same event field as the unqualified checks above.
            if (this.OnNewLogEntry != null)
            {
                OnNewLogEntry(text, color);
            }
        }

        /// <summary>
        /// The SpsProjekt events (load, save, rename, delete, source file open, unload) are
        /// independent. For example, raising SpsProjektDeleteEvent does not raise
        /// SpsProjektUnloadEvent.
        /// </summary>
        public delegate void OnSpsProjektLoadEvent(object sender, EventArgs e);
        public event OnSpsProjektLoadEvent OnSpsProjektLoad;

        public void SpsProjektLoadEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProjektLoad != null)
            {
                OnSpsProjektLoad(sender, e);
            }
        }

        public delegate void OnSpsProjektSaveEvent(object sender, EventArgs e);
        public event OnSpsProjektSaveEvent OnSpsProjektSave;

        public void SpsProjektSaveEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProjektSave != null)
            {
                OnSpsProjektSave(sender, e);
            }
        }

        public delegate void OnSpsProjektRenameEvent(object sender, EventArgs e);
        public event OnSpsProjektRenameEvent OnSpsProjektRename;

        public void SpsProjektRenameEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProjektRename != null)
            {
                OnSpsProjektRename(sender, e);
            }
        }

        public delegate void OnSpsProjektDeleteEvent(object sender, EventArgs e);
        public event OnSpsProjektDeleteEvent OnSpsProjektDelete;

        public void SpsProjektDeleteEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProjektDelete != null)
            {
                OnSpsProjektDelete(sender, e);
            }
        }

        public delegate void OnSpsProjektSourceFileOpenEvent(object sender, EventArgs e);
        public event OnSpsProjektSourceFileOpenEvent OnSpsProjektSourceFileOpen;

        public void SpsProjektSourceFileOpenEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProjektSourceFileOpen != null)
            {
                OnSpsProjektSourceFileOpen(sender, e);
            }
        }

        public delegate void OnSpsProjektUnloadEvent(object sender, EventArgs e);
        public event OnSpsProjektUnloadEvent OnSpsProjektUnload;

        public void SpsProjektUnloadEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProjektUnload != null)
            {
                OnSpsProjektUnload(sender, e);
            }
        }

        /// <summary>
        /// Select and Selected are two separate events with different signatures. This one uses
        /// sender/EventArgs; the next one passes a source file name and a Guid.
        /// </summary>
        public delegate void OnSprungZielSelectEvent(object sender, EventArgs e);
        public event OnSprungZielSelectEvent OnSprungZielSelect;

        public void SprungZielSelectEvent(object sender, EventArgs e)
        {
            if (this.OnSprungZielSelect != null)
            {
                OnSprungZielSelect(sender, e);
            }
        }

        /// <summary>
        /// SourceFile and UniqueId are forwarded untouched. An empty Guid or a null string is not
        /// rejected here.
        /// </summary>
        public delegate void OnSprungZielSelectedEvent(string SourceFile, Guid UniqueId);
        public event OnSprungZielSelectedEvent OnSprungZielSelected;

        public void SprungZielSelectedEvent(string SourceFile, Guid UniqueId)
        {
            if (this.OnSprungZielSelected != null)
            {
                OnSprungZielSelected(SourceFile, UniqueId);
            }
        }

        /// <summary>
        /// Break, go-on and cancel are three separate events, and this class keeps no record of
        /// which was raised last.
        /// </summary>
        public delegate void OnSpsProgBreakEvent(object sender, EventArgs e);
        public event OnSpsProgBreakEvent OnSpsProgBreak;

        public void SpsProgBreakEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProgBreak != null)
            {
                OnSpsProgBreak(sender, e);
            }
        }

        public delegate void OnSpsProgGoOnEvent(object sender, EventArgs e);
        public event OnSpsProgGoOnEvent OnSpsProgGoOn;

        public void SpsProgGoOnEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProgGoOn != null)
            {
                OnSpsProgGoOn(sender, e);
            }
        }

        public delegate void OnSpsProgCancelEvent(object sender, EventArgs e);
        public event OnSpsProgCancelEvent OnSpsProgCancel;

        public void SpsProgCancelEvent(object sender, EventArgs e)
        {
            if (this.OnSpsProgCancel != null)
            {
                OnSpsProgCancel(sender, e);
            }
        }

        /// <summary>
        /// The generic form events from here on identify the form only through sender. The
        /// PPlanForm events above identify it by Guid instead.
        /// </summary>
        public delegate void OnActivateFormEvent(object sender, EventArgs e);
        public event OnActivateFormEvent OnActivateForm;

        public void ActivateFormEvent(object sender, EventArgs e)
        {
            if (this.OnActivateForm != null)
            {
                OnActivateForm(sender, e);
            }
        }

        public delegate void OnFormClosedEvent(object sender, EventArgs e);
        public event OnFormClosedEvent OnFormClosed;

        /// <summary>
        /// Handlers run first and the collection runs after them. If a handler throws, GC.Collect
        /// is skipped, because the exception leaves the method before reaching it.
        /// </summary>
        public void FormClosedEvent(object sender, EventArgs e)
        {
            if (OnFormClosed != null)
            {
                OnFormClosed(sender, e);
            }
            // Runs even when no handler is subscribed. The parameterless GC.Collect forces a
            // blocking collection of all generations, so the calling thread pauses for its
            // duration on every close.
            GC.Collect();
        }

        /// <summary>
        /// Open and Load are separate events; raising FormOpenEvent does not raise FormLoadEvent.
        /// </summary>
        public delegate void OnFormOpenEvent(object sender, EventArgs e);
        public event OnFormOpenEvent OnFormOpen;

        public void FormOpenEvent(object sender, EventArgs e)
        {
            if (OnFormOpen != null)
            {
                OnFormOpen(sender, e);
            }
        }

        public delegate void OnFormLoadEvent(object sender, EventArgs e);
        public event OnFormLoadEvent OnFormLoad;

        public void FormLoadEvent(object sender, EventArgs e)
        {
            if (OnFormLoad != null)
            {
                OnFormLoad(sender, e);
            }
        }

        /// <summary>
        /// Carries no target identifier beyond sender, so every subscriber receives every refresh
        /// request.
        /// </summary>
        public delegate void OnRefreshCmdEvent(object sender, EventArgs e);
        public event OnRefreshCmdEvent OnRefreshCmd;

        public void RefreshCmdEvent(object sender, EventArgs e)
        {
            if (OnRefreshCmd != null)
            {
                OnRefreshCmd(sender, e);
            }
        }

        /// <summary>
        /// Message content, if any, travels in sender or in an EventArgs subclass; the delegate has
        /// no typed message parameter.
        /// </summary>
        public delegate void OnMessageSendEvent(object sender, EventArgs e);
        public event OnMessageSendEvent OnMessageSend;

        public void MessageSendEvent(object sender, EventArgs e)
        {
            if (OnMessageSend != null)
            {
                OnMessageSend(sender, e);
            }
        }

        /// <summary>
        /// The measurement value reaches handlers only through sender or e; there is no typed value
        /// parameter.
        /// </summary>
        public delegate void OnNewToellnerMeasurementValueEvent(object sender, EventArgs e);
        public event OnNewToellnerMeasurementValueEvent OnNewToellnerMeasurementValue;

        public void NewToellnerMeasurementValueEvent(object sender, EventArgs e)
        {
            if (OnNewToellnerMeasurementValue != null)
            {
                OnNewToellnerMeasurementValue(sender, e);
            }
        }

        /// <summary>
        /// The ToeDevice events (list updated, selected, opened, run command, data received) are
        /// raised independently, and no order among them is enforced here.
        /// </summary>
        public delegate void OnToeDeviceListUpdatedEvent(object sender, EventArgs e);
        public event OnToeDeviceListUpdatedEvent OnToeDeviceListUpdated;

        public void ToeDeviceListUpdatedEvent(object sender, EventArgs e)
        {
            if (OnToeDeviceListUpdated != null)
            {
                OnToeDeviceListUpdated(sender, e);
            }
        }

        public delegate void OnToeDeviceSelectedEvent(object sender, EventArgs e);
        public event OnToeDeviceSelectedEvent OnToeDeviceSelected;

        public void ToeDeviceSelectedEvent(object sender, EventArgs e)
        {
            if (OnToeDeviceSelected != null)
            {
                OnToeDeviceSelected(sender, e);
            }
        }

        public delegate void OnToeDeviceOpenedEvent(object sender, EventArgs e);
        public event OnToeDeviceOpenedEvent OnToeDeviceOpened;

        public void ToeDeviceOpenedEvent(object sender, EventArgs e)
        {
            if (OnToeDeviceOpened != null)
            {
                OnToeDeviceOpened(sender, e);
            }
        }

        public delegate void OnToeDeviceRunCmdEvent(object sender, EventArgs e);
        public event OnToeDeviceRunCmdEvent OnToeDeviceRunCmd;

        public void ToeDeviceRunCmdEvent(object sender, EventArgs e)
        {
            if (OnToeDeviceRunCmd != null)
            {
                OnToeDeviceRunCmd(sender, e);
            }
        }

        public delegate void OnToeDeviceDataReceivedEvent(object sender, EventArgs e);
        public event OnToeDeviceDataReceivedEvent OnToeDeviceDataReceived;

        public void ToeDeviceDataReceivedEvent(object sender, EventArgs e)
        {
            if (OnToeDeviceDataReceived != null)
            {
                OnToeDeviceDataReceived(sender, e);
            }
        }

        /// <summary>
        /// Start and exit fire only when ApplicationStartEvent or ApplicationExitEvent is called.
        /// This class does not hook them to any application lifecycle itself.
        /// </summary>
        public delegate void OnApplicationExitEvent(object sender, EventArgs e);
        public event OnApplicationExitEvent OnApplicationExit;

        public void ApplicationExitEvent(object sender, EventArgs e)
        {
            if (OnApplicationExit != null)
            {
                OnApplicationExit(sender, e);
            }
        }

        public delegate void OnApplicationStartEvent(object sender, EventArgs e);
        public event OnApplicationStartEvent OnApplicationStart;

        public void ApplicationStartEvent(object sender, EventArgs e)
        {
            if (OnApplicationStart != null)
            {
                OnApplicationStart(sender, e);
            }
        }

        /// <summary>
        /// The naming flips here: the event is AddFormToMenu and its raiser is FormToMenuEvent, so
        /// search for callers by the method name.
        /// </summary>
        public delegate void AddFormToMenuEvent(object sender, EventArgs e);
        public event AddFormToMenuEvent AddFormToMenu;

        public void FormToMenuEvent(object sender, EventArgs e)
        {
            if (AddFormToMenu != null)
            {
                AddFormToMenu(sender, e);
            }
        }

        /// <summary>
        /// The event LoadFormFromMenu is raised by LoadMenuForm.
        /// </summary>
        public delegate void LoadFormFromMenuEvent(object sender, EventArgs e);
        public event LoadFormFromMenuEvent LoadFormFromMenu;

        public void LoadMenuForm(object sender, EventArgs e)
        {
            if (LoadFormFromMenu != null)
            {
                LoadFormFromMenu(sender, e);
            }
        }

        /// <summary>
        /// The event NewNetIdentDeviceFound is raised by NetIdentDeviceFoundEvent. Here the New
        /// prefix sits on the event, while in the callbacks below it sits on the raising method.
        /// </summary>
        public delegate void NewNetIdentDeviceFoundEvent(object sender, EventArgs e);
        public event NewNetIdentDeviceFoundEvent NewNetIdentDeviceFound;

        public void NetIdentDeviceFoundEvent(object sender, EventArgs e)
        {
            if (NewNetIdentDeviceFound != null)
            {
                NewNetIdentDeviceFound(sender, e);
            }
        }

        /// <summary>
        /// From here to TelegramReceivedCallback, each event named XCallback is raised by a method
        /// named NewXCallback. All of them share the sender/EventArgs shape and pass their data
        /// only through those two arguments.
        /// </summary>
        public delegate void ErrorCallbackEvent(object sender, EventArgs e);
        public event ErrorCallbackEvent ErrorCallback;

        public void NewErrorCallback(object sender, EventArgs e)
        {
            if (ErrorCallback != null)
            {
                ErrorCallback(sender, e);
            }
        }

        public delegate void ConnectionLostCallbackEvent(object sender, EventArgs e);
        public event ConnectionLostCallbackEvent ConnectionLostCallback;

        public void NewConnectionLostCallback(object sender, EventArgs e)
        {
            if (ConnectionLostCallback != null)
            {
                ConnectionLostCallback(sender, e);
            }
        }

        /// <summary>
        /// The delegate is named EventReadCallbackEvent, but the event is ReadCallback and its
        /// raiser is NewEventReadCallback.
        /// </summary>
        public delegate void EventReadCallbackEvent(object sender, EventArgs e);
        public event EventReadCallbackEvent ReadCallback;

        public void NewEventReadCallback(object sender, EventArgs e)
        {
            if (ReadCallback != null)
            {
                ReadCallback(sender, e);
            }
        }

        public delegate void ISDUCallbackEvent(object sender, EventArgs e);
        public event ISDUCallbackEvent ISDUCallback;

        public void NewISDUCallback(object sender, EventArgs e)
        {
            if (ISDUCallback != null)
            {
                ISDUCallback(sender, e);
            }
        }

        public delegate void PDinCallbackEvent(object sender, EventArgs e);
        public event PDinCallbackEvent PDinCallback;

        public void NewPDinCallback(object sender, EventArgs e)
        {
            if (PDinCallback != null)
            {
                PDinCallback(sender, e);
            }
        }

        public delegate void StatusCallbackEvent(object sender, EventArgs e);
        public event StatusCallbackEvent StatusCallback;

        public void NewStatusCallback(object sender, EventArgs e)
        {
            if (StatusCallback != null)
            {
                StatusCallback(sender, e);
            }
        }

        public delegate void TelegramReceivedCallbackEvent(object sender, EventArgs e);
        public event TelegramReceivedCallbackEvent TelegramReceivedCallback;

        public void NewTelegramReceivedCallback(object sender, EventArgs e)
        {
            if (TelegramReceivedCallback != null)
            {
                TelegramReceivedCallback(sender, e);
            }
        }

        /// <summary>
        /// Takes a single pplanFile string and forwards it as given; nothing here checks the value.
        /// </summary>
        public delegate void OnCliRunPplanOnStartUpEvent(string pplanFile);
        public event OnCliRunPplanOnStartUpEvent OnCliRunPplanOnStartUp;

        public void CliRunPplanOnStartUp(string pplanFile)
        {
            if (OnCliRunPplanOnStartUp != null)
            {
                OnCliRunPplanOnStartUp(pplanFile);
            }
        }

        /// <summary>
        /// Zone1 has four separate events: save, save finished, write and read. SaveZone1Data does
        /// not raise OnSaveZone1DataFinished; the code that completes the save has to call
        /// SaveZone1DataFinishedEvent.
        /// </summary>
        public delegate void OnSaveZone1DataEvent(object sender, EventArgs e);
        public event OnSaveZone1DataEvent OnSaveZone1Data;

        /// <summary>
        /// The raisers for save, write and read drop the Event suffix that most raisers here carry,
        /// while SaveZone1DataFinishedEvent keeps it.
        /// </summary>
        public void SaveZone1Data(object sender, EventArgs e)
        {
            if (OnSaveZone1Data != null)
            {
                OnSaveZone1Data(sender, e);
            }
        }

        public delegate void OnSaveZone1DataFinishedEvent(object sender, EventArgs e);
        public event OnSaveZone1DataFinishedEvent OnSaveZone1DataFinished;

        public void SaveZone1DataFinishedEvent(object sender, EventArgs e)
        {
            if (OnSaveZone1DataFinished != null)
            {
                OnSaveZone1DataFinished(sender, e);
            }
        }

        public delegate void OnWriteZone1DataEvent(object sender, EventArgs e);
        public event OnWriteZone1DataEvent OnWriteZone1Data;

        public void WriteZone1Data(object sender, EventArgs e)
        {
            if (OnWriteZone1Data != null)
            {
                OnWriteZone1Data(sender, e);
            }
        }

        public delegate void OnReadZone1DataEvent(object sender, EventArgs e);
        public event OnReadZone1DataEvent OnReadZone1Data;

        public void ReadZone1Data(object sender, EventArgs e)
        {
            if (OnReadZone1Data != null)
            {
                OnReadZone1Data(sender, e);
            }
        }

        /// <summary>
        /// Mirrors the Zone1 group with the same four events and naming. The groups share no
        /// subscribers, so a handler for both zones must attach to each.
        /// </summary>
        public delegate void OnSaveZone3DataEvent(object sender, EventArgs e);
        public event OnSaveZone3DataEvent OnSaveZone3Data;

        public void SaveZone3Data(object sender, EventArgs e)
        {
            if (OnSaveZone3Data != null)
            {
                OnSaveZone3Data(sender, e);
            }
        }

        public delegate void OnSaveZone3DataFinishedEvent(object sender, EventArgs e);
        public event OnSaveZone3DataFinishedEvent OnSaveZone3DataFinished;

        public void SaveZone3DataFinishedEvent(object sender, EventArgs e)
        {
            if (OnSaveZone3DataFinished != null)
            {
                OnSaveZone3DataFinished(sender, e);
            }
        }

        public delegate void OnWriteZone3DataEvent(object sender, EventArgs e);
        public event OnWriteZone3DataEvent OnWriteZone3Data;

        public void WriteZone3Data(object sender, EventArgs e)
        {
            if (OnWriteZone3Data != null)
            {
                OnWriteZone3Data(sender, e);
            }
        }

        public delegate void OnReadZone3DataEvent(object sender, EventArgs e);
        public event OnReadZone3DataEvent OnReadZone3Data;

        public void ReadZone3Data(object sender, EventArgs e)
        {
            if (OnReadZone3Data != null)
            {
                OnReadZone3Data(sender, e);
            }
        }

        /// <summary>
        /// Any state text travels in sender or e.
        /// </summary>
        public delegate void OnUpdateZipNewStateMsgEvent(object sender, EventArgs e);
        public event OnUpdateZipNewStateMsgEvent OnUpdateZipNewStateMsg;

        public void UpdateZipNewStateMsgEvent(object sender, EventArgs e)
        {
            if (OnUpdateZipNewStateMsg != null)
            {
                OnUpdateZipNewStateMsg(sender, e);
            }
        }

        public delegate void OnNetidentCtrlStateMsgEvent(object sender, EventArgs e);
        public event OnNetidentCtrlStateMsgEvent OnNetidentCtrlStateMsg;

        public void NetidentCtrlStateMsgEvent(object sender, EventArgs e)
        {
            if (OnNetidentCtrlStateMsg != null)
            {
                OnNetidentCtrlStateMsg(sender, e);
            }
        }

        /// <summary>
        /// Folder change, file double click and folder paste are independent events with the same
        /// sender/EventArgs shape.
        /// </summary>
        public delegate void OnFolderContentChangedEvent(object sender, EventArgs e);
        public event OnFolderContentChangedEvent OnFolderContentChanged;

        public void FolderContentChangedEvent(object sender, EventArgs e)
        {
            if (OnFolderContentChanged != null)
            {
                OnFolderContentChanged(sender, e);
            }
        }

        public delegate void OnFileDoubleClickEvent(object sender, EventArgs e);
        public event OnFileDoubleClickEvent OnFileDoubleClick;

        public void FileDoubleClickEvent(object sender, EventArgs e)
        {
            if (OnFileDoubleClick != null)
            {
                OnFileDoubleClick(sender, e);
            }
        }

        public delegate void OnFolderPastedEvent(object sender, EventArgs e);
        public event OnFolderPastedEvent OnFolderPasted;

        public void FolderPastedEvent(object sender, EventArgs e)
        {
            if (OnFolderPasted != null)
            {
                OnFolderPasted(sender, e);
            }
        }

        public delegate void OnRepositoryListSelectionChangedEvent(object sender, EventArgs e);
        public event OnRepositoryListSelectionChangedEvent OnRepositoryListSelectionChanged;

        public void RepositoryListSelectionChangedEvent(object sender, EventArgs e)
        {
            if (OnRepositoryListSelectionChanged != null)
            {
                OnRepositoryListSelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// The log-entry events at the end carry their entry in sender or e. OnNewLogEntry above
        /// differs, passing text and Color as typed parameters.
        /// </summary>
        public delegate void OnBootWizzardLogEntryEvent(object sender, EventArgs e);
        public event OnBootWizzardLogEntryEvent OnBootWizzardLogEntry;

        public void BootWizzardLogEntryEvent(object sender, EventArgs e)
        {
            if (OnBootWizzardLogEntry != null)
            {
                OnBootWizzardLogEntry(sender, e);
            }
        }

        public delegate void OnUpdateToolLogEntryEvent(object sender, EventArgs e);
        public event OnUpdateToolLogEntryEvent OnUpdateToolLogEntry;

        public void UpdateToolLogEntryEvent(object sender, EventArgs e)
        {
            if (OnUpdateToolLogEntry != null)
            {
                OnUpdateToolLogEntry(sender, e);
            }
        }

        /// <summary>
        /// Follows the same null-guarded pattern as every raiser here, so raising it with no
        /// subscriber has no effect.
        /// </summary>
        public delegate void OnNewSystemLogEntryEvent(object sender, EventArgs e);
        public event OnNewSystemLogEntryEvent OnNewSystemLogEntry;

        public void NewSystemLogEntryEvent(object sender, EventArgs e)
        {
            if (OnNewSystemLogEntry != null)
            {
                OnNewSystemLogEntry(sender, e);
            }
        }
    }
}
