/*
 * Acts as an application-wide static message hub. Each notification is a delegate type, a public
 * static event of that type and a static method that raises it. Publishers call the raiser and
 * subscribers attach with += and -= on the event, so neither side needs a reference to the other.
 * The event keyword lets only this class invoke the delegate, which is why every event has its own
 * raiser. Each raiser invokes through the null-conditional operator, so raising with no
 * subscribers does nothing, and handlers run synchronously on the caller's thread in subscription
 * order. FormClosedEvent is the only raiser that does more than forward its arguments: it also
 * forces a garbage collection.
 */
using System;
using System.Drawing;

namespace obrevex.shared
{
    /// <summary>
    /// Every member is static, so all publishers and subscribers share one invocation list per
    /// event for the whole application domain. A static event keeps its handler delegates
    /// reachable, and with them the objects whose instance methods were attached. Such a subscriber
    /// stays alive until it removes itself with -=.
    /// </summary>
    public class FentavoEventHandler
    {
        /// <summary>
        /// Carries the usual sender and EventArgs pair. The raiser forwards both unchanged, so a
        /// derived EventArgs arrives as the same object and subscribers must cast it to read
        /// anything specific.
        /// </summary>
        public delegate void OnPruefungGesamtergebnisChangeEvent(object sender, EventArgs e);
        public static event OnPruefungGesamtergebnisChangeEvent OnPruefungGesamtergebnisChange;
        /// <summary>
        /// The raiser's name is spelled with an umlaut, while the delegate and event use ue, so a
        /// text search for one spelling will not find the other.
        /// </summary>
        public static void PrüfungGesamtergebnisChangeEvent(object sender, EventArgs e)
        {
            // The ?. reads the event field once, so a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException. Every raiser in
            // this class uses the same pattern. If a handler throws, the handlers after it do not
            // run and the exception propagates to whoever called the raiser.
            OnPruefungGesamtergebnisChange?.Invoke(sender, e);
        }                

        /// <summary>
        /// Only a Guid is passed, so subscribers must look up whatever it identifies themselves.
        /// The same holds for every Guid-only event below.
        /// </summary>
        public delegate void OnPPlanFormActivatedEvent(Guid PPlanFormGuid);
        public static event OnPPlanFormActivatedEvent OnPPlanFormActivated;
        public static void PPlanFormActivatedEvent(Guid PPlanFormGuid)
        {
            OnPPlanFormActivated?.Invoke(PPlanFormGuid);
        }

        public delegate void OnProjectFormActivatedEvent(Guid ProjectGuid);
        public static event OnProjectFormActivatedEvent OnProjectFormActivated;
        public static void ProjectFormActivatedEvent(Guid ProjectGuid)
        {
            OnProjectFormActivated?.Invoke(ProjectGuid);
        }        

        /// <summary>
        /// Barcode and Pruefart are forwarded without checks, so null or empty strings reach every
        /// subscriber as given.
        /// </summary>
        public delegate void OnPPlanRunCmdEvent(Guid PPlanGuid, string Barcode, string Pruefart);
        public static event OnPPlanRunCmdEvent OnPPlanRunCmd;
        public static void PPlanRunCmdEvent(Guid PPlanGuid,string Barcode,string Pruefart)
        {
            OnPPlanRunCmd?.Invoke(PPlanGuid,Barcode,Pruefart);
        }

        /// <summary>
        /// Nothing in this class ties this event to an earlier PPlanRunCmdEvent. Any matching by
        /// Guid is left to publishers and subscribers.
        /// </summary>
        public delegate void OnPPlanRunCmdEndEvent(Guid PPlanGuid);
        public static event OnPPlanRunCmdEndEvent OnPPlanRunCmdEnd;
        public static void PPlanRunCmdEndEvent(Guid PPlanGuid)
        {
            OnPPlanRunCmdEnd?.Invoke(PPlanGuid);
        }

        /// <summary>
        /// Takes the plan Guid first and the task Guid second. OnPPlanTaskSelectedInTaskList and
        /// OnLogEntrySelected use the reverse order, and because both parameters are Guid, swapping
        /// them goes unnoticed by the compiler.
        /// </summary>
        public delegate void OnTaskEntryEvent(Guid PPLanGuid, Guid TaskGuid);
        public static event OnTaskEntryEvent OnTaskEntry;
        public static void TaskEntryEvent(Guid PPLanGuid, Guid TaskGuid)
        {
            OnTaskEntry?.Invoke(PPLanGuid, TaskGuid);
        }

        /// <summary>
        /// Same parameter order as OnTaskEntry: plan Guid, then task Guid.
        /// </summary>
        public delegate void OnTaskExitEvent(Guid PplanGuid, Guid TaskGuid);
        public static event OnTaskExitEvent OnTaskExit;
        public static void TaskExitEvent(Guid PplanGuid, Guid TaskGuid)
        {
            OnTaskExit?.Invoke(PplanGuid, TaskGuid);
        }

        /// <summary>
        /// Only a string is carried, with no Guid or sender, so subscribers cannot tell from the
        /// arguments which publisher raised it.
        /// </summary>
        public delegate void OnPPlanRunCmdNextStepEvent(string Text);
        public static event OnPPlanRunCmdNextStepEvent OnPPlanRunCmdNextStep;
        public static void PPlanRunCmdNextStepEvent(string Text)
        {
            OnPPlanRunCmdNextStep?.Invoke(Text);
        }

        public delegate void OnPPlanFormClosedEvent(Guid PPlanFormGuid);
        public static event OnPPlanFormClosedEvent OnPPlanFormClosed;
        public static void PPlanFormClosedEvent(Guid PPlanFormGuid)
        {
            OnPPlanFormClosed?.Invoke(PPlanFormGuid);
        }

        /// <summary>
        /// The task Guid comes first here, the opposite of OnTaskEntry and OnTaskExit.
        /// </summary>
        public delegate void OnPPlanTaskSelectedInTaskListEvent(Guid TaskGuid, Guid PPlanGuid);
        public static event OnPPlanTaskSelectedInTaskListEvent OnPPlanTaskSelectedInTaskList;
        public static void PPlanTaskSelectedInTaskListEvent(Guid TaskGuid, Guid PPlanGuid)
        {
            OnPPlanTaskSelectedInTaskList?.Invoke(TaskGuid, PPlanGuid);
        }

        /// <summary>
        /// Any information about what was selected has to travel in sender or in a derived
        /// EventArgs, because the delegate has no typed parameter for it.
        /// </summary>
        public delegate void OnPPlanLoadFromDbSelectedInPPlanListEvent(object sender, EventArgs e);
        public static event OnPPlanLoadFromDbSelectedInPPlanListEvent OnPPlanLoadFromDbSelectedInPPlanList;
        public static void PPlanLoadFromDbSelectedInPPlanListEvent(object sender, EventArgs e)
        {
            OnPPlanLoadFromDbSelectedInPPlanList?.Invoke(sender, e);
        }

        /// <summary>
        /// Node is typed as object, so subscribers must cast it to whatever type the publisher
        /// actually passes. A wrong cast throws inside the handler and stops the handlers after it.
        /// </summary>
        public delegate void OnPPlanNodesSelectedEvent(object Node);
        public static event OnPPlanNodesSelectedEvent OnPPlanNodesSelected;
        public static void PPlanNodesSelectedEvent(object Node)
        {
            OnPPlanNodesSelected?.Invoke(Node);
        }

        public delegate void OnPPlanSaveDrawingEvent(Guid PPlanGuid);
        public static event OnPPlanSaveDrawingEvent OnPPlanSaveDrawing;
        public static void PPlanSaveDrawingEvent(Guid PPlanGuid)
        {
            OnPPlanSaveDrawing?.Invoke(PPlanGuid);
        }

        /// <summary>
        /// Separate from OnSpsProjektSave further down: a handler attached to one is not called
        /// when the other is raised.
        /// </summary>
        public delegate void OnProjectSaveEvent(Guid ProjectGuid);
        public static event OnProjectSaveEvent OnProjectSave;
        public static void ProjectSaveEvent(Guid ProjectGuid)
        {
            OnProjectSave?.Invoke(ProjectGuid);
        }

        /// <summary>
        /// TaskList is typed as object and subscribers cast it. The same reference goes to each
        /// handler in turn, so a change one handler makes to the object is visible to the handlers
        /// that run after it.
        /// </summary>
        public delegate void OnPPlanLoadedEvent(object TaskList, Guid PPlanGuid);
        public static event OnPPlanLoadedEvent OnPPlanLoaded;
        public static void PPlanLoadedEvent(object TaskList, Guid PPlanGuid)
        {
            OnPPlanLoaded?.Invoke(TaskList, PPlanGuid);
        }

        public delegate void OnPPlanLoadEvent(object sender, EventArgs e);
        public static event OnPPlanLoadEvent OnPPlanLoad;
        public static void PPlanLoadEvent(object sender, EventArgs e)
        {
            OnPPlanLoad?.Invoke(sender, e);
        }

        public delegate void OnProjectLoadEvent(object sender, EventArgs e);
        public static event OnProjectLoadEvent OnProjectLoad;
        public static void ProjectLoadEvent(object sender, EventArgs e)
        {
            OnProjectLoad?.Invoke(sender, e);
        }

        /// <summary>
        /// The new name is not among the parameters, so subscribers must obtain it from sender, e
        /// or their own state.
        /// </summary>
        public delegate void OnProjectRenamedEvent(object sender, EventArgs e);
        public static event OnProjectRenamedEvent OnProjectRenamed;
        public static void ProjectRenamedEvent(object sender, EventArgs e)
        {
            OnProjectRenamed?.Invoke(sender, e);
        }

        public delegate void OnIolDeviceDragedEvent(object sender, EventArgs e);
        public static event OnIolDeviceDragedEvent OnIolDeviceDraged;
        public static void IolDeviceDragedEvent(object sender, EventArgs e)
        {
            OnIolDeviceDraged?.Invoke(sender, e);
        }

        /// <summary>
        /// Same signature as OnPPlanLoaded but a separate event, so handlers attached to one are
        /// not called for the other.
        /// </summary>
        public delegate void OnTaskReLoadedEvent(object TaskList, Guid PPlanGuid);
        public static event OnTaskReLoadedEvent OnTaskReLoaded;
        public static void TaskReLoadedEvent(object TaskList, Guid PPlanGuid)
        {
            OnTaskReLoaded?.Invoke(TaskList, PPlanGuid);
        }

        /// <summary>
        /// Carries only the plan Guid, unlike OnTaskReLoaded, which also passes the task list.
        /// </summary>
        public delegate void OnTaskReLoadedActionEvent(Guid PPlanGuid);
        public static event OnTaskReLoadedActionEvent OnTaskReLoadedAction;
        public static void TaskReLoadedActionEvent(Guid PPlanGuid)
        {
            OnTaskReLoadedAction?.Invoke(PPlanGuid);
        }

        /// <summary>
        /// Distinct from OnActivateForm and OnPPlanFormActivated. Each of these needs its own
        /// subscription.
        /// </summary>
        public delegate void OnFormActivateByNodeSelectEvent(object sender, EventArgs e);
        public static event OnFormActivateByNodeSelectEvent OnFormActivateByNodeSelect;
        public static void FormActivateByNodeSelectEvent(object sender, EventArgs e)
        {
            OnFormActivateByNodeSelect?.Invoke(sender, e);
        }

        public delegate void OnPPlanCheckNodesEvent(object sender, EventArgs e);
        public static event OnPPlanCheckNodesEvent OnPPlanCheckNodes;
        public static void PPlanCheckNodesEvent(object sender, EventArgs e)
        {
            OnPPlanCheckNodes?.Invoke(sender, e);
        }

        /// <summary>
        /// NewDescription is forwarded unchecked, so a null or empty string reaches subscribers
        /// unchanged.
        /// </summary>
        public delegate void OnTaskDescriptionChangedEvent(Guid TaskGuid, string NewDescription);
        public static event OnTaskDescriptionChangedEvent OnTaskDescriptionChanged;
        public static void TaskDescriptionChangedEvent(Guid TaskGuid, string NewDescription)
        {
            OnTaskDescriptionChanged?.Invoke(TaskGuid, NewDescription);
        }

        /// <summary>
        /// Carries a bool instead of EventArgs, so one event reports both states and handlers must
        /// branch on bTestStop.
        /// </summary>
        public delegate void OnTestStopEvent(bool bTestStop);
        public static event OnTestStopEvent OnTestStop;
        public static void TestStopEvent(bool bTestStop)
        {
            OnTestStop?.Invoke(bTestStop);
        }

        /// <summary>
        /// Separate from OnTestStop and OnTestFailed. A publisher that wants listeners of several
        /// of them informed must call each raiser.
        /// </summary>
        public delegate void OnTestBreakEvent(object sender, EventArgs e);
        public static event OnTestBreakEvent OnTestBreak;
        public static void TestBreakEvent(object sender, EventArgs e)
        {
            OnTestBreak?.Invoke(sender, e);
        }

        public delegate void OnTestFailedEvent(object sender, EventArgs e);
        public static event OnTestFailedEvent OnTestFailed;
        public static void TestFailedEvent(object sender, EventArgs e)
        {
            OnTestFailed?.Invoke(sender, e);
        }

        public delegate void OnLogEntrySelectedEvent(Guid TaskGuid, Guid PPlanGuid);
        public static event OnLogEntrySelectedEvent OnLogEntrySelected;
        public static void LogEntrySelectedEvent(Guid TaskGuid,Guid PPlanGuid)
        {
            OnLogEntrySelected?.Invoke(TaskGuid,PPlanGuid);
        }

        /// <summary>
        /// Color is a System.Drawing value type, so each handler receives its own copy. The text is
        /// forwarded without checks.
        /// </summary>
        public delegate void OnNewLogEntryEvent(string text, Color color);
        public static event OnNewLogEntryEvent OnNewLogEntry;
        public static void NewLogEntryEvent(string text, Color color)
        {
            OnNewLogEntry?.Invoke(text, color);
        }

        /// <summary>
        /// counterValue is passed exactly as given. No range check is made here, so zero or
        /// negative values reach subscribers unchanged.
        /// </summary>
        public delegate void OnErrorCounterChangeEvent(object sender, int counterValue);
        public static event OnErrorCounterChangeEvent OnErrorCounterChange;
        public static void ErrorCounterChangeEvent(object sender, int counterValue)
        {
            OnErrorCounterChange?.Invoke(sender, counterValue);
        }

        /// <summary>
        /// The SpsProjekt events from here to SpsProjektUnloadEvent all use sender and EventArgs,
        /// so which project is affected can only be read from those two arguments.
        /// </summary>
        public delegate void OnSpsProjektLoadEvent(object sender, EventArgs e);
        public static event OnSpsProjektLoadEvent OnSpsProjektLoad;
        public static void SpsProjektLoadEvent(object sender, EventArgs e)
        {
            OnSpsProjektLoad?.Invoke(sender, e);
        }

        public delegate void OnSpsProjektSaveEvent(object sender, EventArgs e);
        public static event OnSpsProjektSaveEvent OnSpsProjektSave;
        public static void SpsProjektSaveEvent(object sender, EventArgs e)
        {
            OnSpsProjektSave?.Invoke(sender, e);
        }

        public delegate void OnSpsProjektRenameEvent(object sender, EventArgs e);
        public static event OnSpsProjektRenameEvent OnSpsProjektRename;
        public static void SpsProjektRenameEvent(object sender, EventArgs e)
        {
            OnSpsProjektRename?.Invoke(sender, e);
        }

        public delegate void OnSpsProjektDeleteEvent(object sender, EventArgs e);
        public static event OnSpsProjektDeleteEvent OnSpsProjektDelete;
        public static void SpsProjektDeleteEvent(object sender, EventArgs e)
        {
            OnSpsProjektDelete?.Invoke(sender, e);
        }

        public delegate void OnSpsProjektSourceFileOpenEvent(object sender, EventArgs e);
        public static event OnSpsProjektSourceFileOpenEvent OnSpsProjektSourceFileOpen;
        public static void SpsProjektSourceFileOpenEvent(object sender, EventArgs e)
        {
            OnSpsProjektSourceFileOpen?.Invoke(sender, e);
        }

        public delegate void OnSpsProjektUnloadEvent(object sender, EventArgs e);
        public static event OnSpsProjektUnloadEvent OnSpsProjektUnload;
        public static void SpsProjektUnloadEvent(object sender, EventArgs e)
        {
            OnSpsProjektUnload?.Invoke(sender, e);
        }

        /// <summary>
        /// Takes sender and EventArgs, whereas OnSprungZielSelected below carries a file name and a
        /// Guid. Both are separate events.
        /// </summary>
        public delegate void OnSprungZielSelectEvent(object sender, EventArgs e);
        public static event OnSprungZielSelectEvent OnSprungZielSelect;
        public static void SprungZielSelectEvent(object sender, EventArgs e)
        {
            OnSprungZielSelect?.Invoke(sender, e);
        }

        /// <summary>
        /// SourceFile is forwarded unchecked. UniqueId is a value-type Guid and is never null, so
        /// an unset identifier arrives as Guid.Empty.
        /// </summary>
        public delegate void OnSprungZielSelectedEvent(string SourceFile, Guid UniqueId);
        public static event OnSprungZielSelectedEvent OnSprungZielSelected;
        public static void SprungZielSelectedEvent(string SourceFile, Guid UniqueId)
        {
            OnSprungZielSelected?.Invoke(SourceFile, UniqueId);
        }

        /// <summary>
        /// Break, GoOn and Cancel are three independent events with identical signatures. Nothing
        /// in this class enforces an order between them or prevents one from being raised twice.
        /// </summary>
        public delegate void OnSpsProgBreakEvent(object sender, EventArgs e);
        public static event OnSpsProgBreakEvent OnSpsProgBreak;
        public static void SpsProgBreakEvent(object sender, EventArgs e)
        {
            OnSpsProgBreak?.Invoke(sender, e);
        }

        public delegate void OnSpsProgGoOnEvent(object sender, EventArgs e);
        public static event OnSpsProgGoOnEvent OnSpsProgGoOn;
        public static void SpsProgGoOnEvent(object sender, EventArgs e)
        {
            OnSpsProgGoOn?.Invoke(sender, e);
        }

        public delegate void OnSpsProgCancelEvent(object sender, EventArgs e);
        public static event OnSpsProgCancelEvent OnSpsProgCancel;
        public static void SpsProgCancelEvent(object sender, EventArgs e)
        {
            OnSpsProgCancel?.Invoke(sender, e);
        }

        /// <summary>
        /// Only forwards the arguments. Activating any form is left entirely to subscribers.
        /// </summary>
        public delegate void OnActivateFormEvent(object sender, EventArgs e);
        public static event OnActivateFormEvent OnActivateForm;
        public static void ActivateFormEvent(object sender, EventArgs e)
        {
            OnActivateForm?.Invoke(sender, e);
        }
        /// <summary>
        /// Handlers run before the collection, so objects they release by unsubscribing or dropping
        /// references can already be reclaimed by it.
        /// </summary>
        public delegate void OnFormClosedEvent(object sender, EventArgs e);
        public static event OnFormClosedEvent OnFormClosed;
        public static void FormClosedEvent(object sender, EventArgs e)
        {
            OnFormClosed?.Invoke(sender, e);
            // GC.Collect with no arguments forces a blocking collection of all generations on
            // every form close. If a handler throws, the exception leaves the method before this
            // line, and no collection happens.
            System.GC.Collect();
        }
        /// <summary>
        /// OnFormOpen and OnFormLoad are separate events with the same signature. Raising one does
        /// not raise the other.
        /// </summary>
        public delegate void OnFormOpenEvent(object sender, EventArgs e);
        public static event OnFormOpenEvent OnFormOpen;
        public static void FormOpenEvent(object sender, EventArgs e)
        {
            OnFormOpen?.Invoke(sender, e);
        }
        public delegate void OnFormLoadEvent(object sender, EventArgs e);
        public static event OnFormLoadEvent OnFormLoad;
        public static void FormLoadEvent(object sender, EventArgs e)
        {
            OnFormLoad?.Invoke(sender, e);
        }
        /// <summary>
        /// Takes no target, so every subscriber is called on each refresh and must decide from
        /// sender or e whether it applies.
        /// </summary>
        public delegate void OnRefreshCmdEvent(object sender, EventArgs e);
        public static event OnRefreshCmdEvent OnRefreshCmd;
        public static void RefreshCmdEvent(object sender, EventArgs e)
        {
            OnRefreshCmd?.Invoke(sender, e);
        }

        public delegate void OnMessageSendEvent(object sender, EventArgs e);
        public static event OnMessageSendEvent OnMessageSend;
        public static void MessageSendEvent(object sender, EventArgs e)
        {
            OnMessageSend?.Invoke(sender, e);
        }

        /// <summary>
        /// There is no typed measurement parameter, so the value must travel in sender or in a
        /// derived EventArgs that subscribers cast.
        /// </summary>
        public delegate void OnNewToellnerMeasurementValueEvent(object sender, EventArgs e);
        public static event OnNewToellnerMeasurementValueEvent OnNewToellnerMeasurementValue;
        public static void NewToellnerMeasurementValueEvent(object sender, EventArgs e)
        {
            OnNewToellnerMeasurementValue?.Invoke(sender, e);
        }
        /// <summary>
        /// The ToeDevice events from here to ToeDeviceDataReceivedEvent are independent.
        /// Subscribing to one does not subscribe to the others.
        /// </summary>
        public delegate void OnToeDeviceListUpdatedEvent(object sender, EventArgs e);
        public static event OnToeDeviceListUpdatedEvent OnToeDeviceListUpdated;
        public static void ToeDeviceListUpdatedEvent(object sender, EventArgs e)
        {
            OnToeDeviceListUpdated?.Invoke(sender, e);
        }
        public delegate void OnToeDeviceSelectedEvent(object sender, EventArgs e);
        public static event OnToeDeviceSelectedEvent OnToeDeviceSelected;
        public static void ToeDeviceSelectedEvent(object sender, EventArgs e)
        {
            OnToeDeviceSelected?.Invoke(sender, e);
        }
        public delegate void OnToeDeviceOpenedEvent(object sender, EventArgs e);
        public static event OnToeDeviceOpenedEvent OnToeDeviceOpened;
        public static void ToeDeviceOpenedEvent(object sender, EventArgs e)
        {
            OnToeDeviceOpened?.Invoke(sender, e);
        }
        public delegate void OnToeDeviceRunCmdEvent(object sender, EventArgs e);
        public static event OnToeDeviceRunCmdEvent OnToeDeviceRunCmd;
        public static void ToeDeviceRunCmdEvent(object sender, EventArgs e)
        {
            OnToeDeviceRunCmd?.Invoke(sender, e);
        }
        /// <summary>
        /// Handlers run on whatever thread calls this raiser, so a handler that touches UI controls
        /// must marshal to the UI thread itself.
        /// </summary>
        public delegate void OnToeDeviceDataReceivedEvent(object sender, EventArgs e);
        public static event OnToeDeviceDataReceivedEvent OnToeDeviceDataReceived;
        public static void ToeDeviceDataReceivedEvent(object sender, EventArgs e)
        {
            OnToeDeviceDataReceived?.Invoke(sender, e);
        }
        /// <summary>
        /// Runs synchronously, so ApplicationExitEvent returns only after every attached handler
        /// has finished or one of them has thrown.
        /// </summary>
        public delegate void OnApplicationExitEvent(object sender, EventArgs e);
        public static event OnApplicationExitEvent OnApplicationExit;
        public static void ApplicationExitEvent(object sender, EventArgs e)
        {
            OnApplicationExit?.Invoke(sender, e);
        }
        /// <summary>
        /// Handlers attached after this raiser is called are not called for that raise, because the
        /// invocation list is read at the moment of the call.
        /// </summary>
        public delegate void OnApplicationStartEvent(object sender, EventArgs e);
        public static event OnApplicationStartEvent OnApplicationStart;
        public static void ApplicationStartEvent(object sender, EventArgs e)
        {
            OnApplicationStart?.Invoke(sender, e);
        }        
        /// <summary>
        /// Here the event is AddFormToMenu but its raiser is FormToMenuEvent, so the On prefix used
        /// above is absent.
        /// </summary>
        public delegate void AddFormToMenuEvent(object sender, EventArgs e);
        public static event AddFormToMenuEvent AddFormToMenu;
        public static void FormToMenuEvent(object sender, EventArgs e)
        {
            AddFormToMenu?.Invoke(sender, e);
        }
        /// <summary>
        /// The event LoadFormFromMenu is raised by the method LoadMenuForm, not by a method named
        /// after the event.
        /// </summary>
        public delegate void LoadFormFromMenuEvent(object sender, EventArgs e);
        public static event LoadFormFromMenuEvent LoadFormFromMenu;
        public static void LoadMenuForm(object sender, EventArgs e)
        {
            LoadFormFromMenu?.Invoke(sender, e);
        }                   
        /// <summary>
        /// The event NewNetIdentDeviceFound is raised by NetIdentDeviceFoundEvent.
        /// </summary>
        public delegate void NewNetIdentDeviceFoundEvent(object sender, EventArgs e);
        public static event NewNetIdentDeviceFoundEvent NewNetIdentDeviceFound;
        public static void NetIdentDeviceFoundEvent(object sender, EventArgs e)
        {
            NewNetIdentDeviceFound?.Invoke(sender, e);
        }

        /// <summary>
        /// From here to TelegramReceivedCallback, each raiser is named New followed by the callback
        /// name, and the events have no On prefix.
        /// </summary>
        public delegate void ErrorCallbackEvent(object sender, EventArgs e);
        public static event ErrorCallbackEvent ErrorCallback;
        public static void NewErrorCallback(object sender, EventArgs e)
        {
            ErrorCallback?.Invoke(sender, e);
        }
        public delegate void ConnectionLostCallbackEvent(object sender, EventArgs e);
        public static event ConnectionLostCallbackEvent ConnectionLostCallback;
        public static void NewConnectionLostCallback(object sender, EventArgs e)
        {
            ConnectionLostCallback?.Invoke(sender, e);
        }
        public delegate void EventReadCallbackEvent(object sender, EventArgs e);
        /// <summary>
        /// Subscribe through ReadCallback: that is the event's name, even though its delegate type
        /// is EventReadCallbackEvent and its raiser is NewEventReadCallback.
        /// </summary>
        public static event EventReadCallbackEvent ReadCallback;
        public static void NewEventReadCallback(object sender, EventArgs e)
        {
            ReadCallback?.Invoke(sender, e);
        }
        /// <summary>
        /// All callbacks in this group share the sender and EventArgs signature, so the same
        /// handler method can be attached to several of them. It must then tell them apart from its
        /// arguments.
        /// </summary>
        public delegate void ISDUCallbackEvent(object sender, EventArgs e);
        public static event ISDUCallbackEvent ISDUCallback;
        public static void NewISDUCallback(object sender, EventArgs e)
        {
            ISDUCallback?.Invoke(sender, e);
        }
        public delegate void PDinCallbackEvent(object sender, EventArgs e);
        public static event PDinCallbackEvent PDinCallback;
        public static void NewPDinCallback(object sender, EventArgs e)
        {
            PDinCallback?.Invoke(sender, e);
        }
        public delegate void StatusCallbackEvent(object sender, EventArgs e);
        public static event StatusCallbackEvent StatusCallback;
        public static void NewStatusCallback(object sender, EventArgs e)
        {
            StatusCallback?.Invoke(sender, e);
        }
        public delegate void TelegramReceivedCallbackEvent(object sender, EventArgs e);
        public static event TelegramReceivedCallbackEvent TelegramReceivedCallback;
        public static void NewTelegramReceivedCallback(object sender, EventArgs e)
        {
            TelegramReceivedCallback?.Invoke(sender, e);
        }

        /// <summary>
        /// pplanFile is forwarded as given. This class performs no existence or format check on it.
        /// </summary>
        public delegate void OnCliRunPplanOnStartUpEvent(string pplanFile);
        public static event OnCliRunPplanOnStartUpEvent OnCliRunPplanOnStartUp;
        public static void CliRunPplanOnStartUp(string pplanFile)
        {
            OnCliRunPplanOnStartUp?.Invoke(pplanFile);
        }

        /// <summary>
        /// Save, SaveFinished, Write and Read for Zone1 are four separate events. SaveZone1Data
        /// does not raise SaveZone1DataFinishedEvent, so a publisher must call that raiser itself.
        /// </summary>
        public delegate void OnSaveZone1DataEvent(object sender, EventArgs e);
        public static event OnSaveZone1DataEvent OnSaveZone1Data;
        public static void SaveZone1Data(object sender, EventArgs e)
        {
            OnSaveZone1Data?.Invoke(sender, e);
        }

        public delegate void OnSaveZone1DataFinishedEvent(object sender, EventArgs e);
        public static event OnSaveZone1DataFinishedEvent OnSaveZone1DataFinished;
        public static void SaveZone1DataFinishedEvent(object sender, EventArgs e)
        {
            OnSaveZone1DataFinished?.Invoke(sender, e);
        }

        public delegate void OnWriteZone1DataEvent(object sender, EventArgs e);
        public static event OnWriteZone1DataEvent OnWriteZone1Data;
        public static void WriteZone1Data(object sender, EventArgs e)
        {
            OnWriteZone1Data?.Invoke(sender, e);
        }

        public delegate void OnReadZone1DataEvent(object sender, EventArgs e);
        public static event OnReadZone1DataEvent OnReadZone1Data;
        public static void ReadZone1Data(object sender, EventArgs e)
        {
            OnReadZone1Data?.Invoke(sender, e);
        }

        /// <summary>
        /// Mirrors the Zone1 set for Zone3 with the same naming: the raisers for Save, Write and
        /// Read have no Event suffix, while the SaveFinished raiser keeps it.
        /// </summary>
        public delegate void OnSaveZone3DataEvent(object sender, EventArgs e);
        public static event OnSaveZone3DataEvent OnSaveZone3Data;
        public static void SaveZone3Data(object sender, EventArgs e)
        {
            OnSaveZone3Data?.Invoke(sender, e);
        }

        public delegate void OnSaveZone3DataFinishedEvent(object sender, EventArgs e);
        public static event OnSaveZone3DataFinishedEvent OnSaveZone3DataFinished;
        public static void SaveZone3DataFinishedEvent(object sender, EventArgs e)
        {
            OnSaveZone3DataFinished?.Invoke(sender, e);
        }

        public delegate void OnWriteZone3DataEvent(object sender, EventArgs e);
        public static event OnWriteZone3DataEvent OnWriteZone3Data;
        public static void WriteZone3Data(object sender, EventArgs e)
        {
            OnWriteZone3Data?.Invoke(sender, e);
        }

        public delegate void OnReadZone3DataEvent(object sender, EventArgs e);
        public static event OnReadZone3DataEvent OnReadZone3Data;
        public static void ReadZone3Data(object sender, EventArgs e)
        {
            OnReadZone3Data?.Invoke(sender, e);
        }

        /// <summary>
        /// Both state-message events below pass only sender and EventArgs, so the message itself
        /// must travel in those arguments.
        /// </summary>
        public delegate void OnUpdateZipNewStateMsgEvent(object sender, EventArgs e);
        public static event OnUpdateZipNewStateMsgEvent OnUpdateZipNewStateMsg;
        public static void UpdateZipNewStateMsgEvent(object sender, EventArgs e)
        {
            OnUpdateZipNewStateMsg?.Invoke(sender, e);
        }

        public delegate void OnNetidentCtrlStateMsgEvent(object sender, EventArgs e);
        public static event OnNetidentCtrlStateMsgEvent OnNetidentCtrlStateMsg;
        public static void NetidentCtrlStateMsgEvent(object sender, EventArgs e)
        {
            OnNetidentCtrlStateMsg?.Invoke(sender, e);
        }

        /// <summary>
        /// The folder and file events from here to FolderPastedEvent carry no path parameter, so
        /// any path must be read from sender or e.
        /// </summary>
        public delegate void OnFolderContentChangedEvent(object sender, EventArgs e);
        public static event OnFolderContentChangedEvent OnFolderContentChanged;
        public static void FolderContentChangedEvent(object sender, EventArgs e)
        {
            OnFolderContentChanged?.Invoke(sender, e);
        }

        public delegate void OnFileDoubleClickEvent(object sender, EventArgs e);
        public static event OnFileDoubleClickEvent OnFileDoubleClick;
        public static void FileDoubleClickEvent(object sender, EventArgs e)
        {
            OnFileDoubleClick?.Invoke(sender, e);
        }

        public delegate void OnFolderPastedEvent(object sender, EventArgs e);
        public static event OnFolderPastedEvent OnFolderPasted;
        public static void FolderPastedEvent(object sender, EventArgs e)
        {
            OnFolderPasted?.Invoke(sender, e);
        }

        /// <summary>
        /// Raised as a separate event from the folder events above. Handlers attached there are not
        /// called for selection changes.
        /// </summary>
        public delegate void OnRepositoryListSelectionChangedEvent(object sender, EventArgs e);
        public static event OnRepositoryListSelectionChangedEvent OnRepositoryListSelectionChanged;
        public static void RepositoryListSelectionChangedEvent(object sender, EventArgs e)
        {
            OnRepositoryListSelectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// The delegate type is OnIoddWebResponseEvent, but the event is OnIoddResponse and the
        /// raiser is IoddResponseEvent.
        /// </summary>
        public delegate void OnIoddWebResponseEvent(object sender, EventArgs e);
        public static event OnIoddWebResponseEvent OnIoddResponse;
        public static void IoddResponseEvent(object sender, EventArgs e)
        {
            OnIoddResponse?.Invoke(sender, e);
        }

        /// <summary>
        /// Separate from OnIoddResponse. A subscriber waiting for a completed download must attach
        /// here specifically.
        /// </summary>
        public delegate void OnIoddDownloadFinishedEvent(object sender, EventArgs e);
        public static event OnIoddDownloadFinishedEvent OnIoddDownloadFinished;
        public static void IoddDownloadFinishedEvent(object sender, EventArgs e)
        {
            OnIoddDownloadFinished?.Invoke(sender, e);
        }

        /// <summary>
        /// Sender is an object array here, so a handler written with the usual object sender
        /// signature does not match this delegate. The same array reference goes to every handler.
        /// </summary>
        public delegate void OnIoLinkDeviceSelectedEvent(object[] sender, EventArgs e);
        public static event OnIoLinkDeviceSelectedEvent OnIoLinkDeviceSelected;
        public static void IoLinkDeviceSelectedEvent(object[] sender, EventArgs e)
        {
            OnIoLinkDeviceSelected?.Invoke(sender, e);
        }

        /// <summary>
        /// The four log-entry events from here to the end pass sender and EventArgs and are
        /// separate from OnNewLogEntry, which carries text and Color directly.
        /// </summary>
        public delegate void OnBootWizzardLogEntryEvent(object sender, EventArgs e);
        public static event OnBootWizzardLogEntryEvent OnBootWizzardLogEntry;
        public static void BootWizzardLogEntryEvent(object sender, EventArgs e)
        {
            OnBootWizzardLogEntry?.Invoke(sender, e);
        }

        public delegate void OnUpdateToolLogEntryEvent(object sender, EventArgs e);
        public static event OnUpdateToolLogEntryEvent OnUpdateToolLogEntry;
        public static void UpdateToolLogEntryEvent(object sender, EventArgs e)
        {
            OnUpdateToolLogEntry?.Invoke(sender, e);
        }

        /// <summary>
        /// Attaching to this event does not deliver the boot wizard or update tool entries above.
        /// Each needs its own subscription.
        /// </summary>
        public delegate void OnNewSystemLogEntryEvent(object sender, EventArgs e);
        public static event OnNewSystemLogEntryEvent OnNewSystemLogEntry;
        public static void NewSystemLogEntryEvent(object sender, EventArgs e)
        {
            OnNewSystemLogEntry?.Invoke(sender, e);
        }

        /// <summary>
        /// Unlike the events above, this name has no Log part. The raiser is
        /// NewApplicationEntryEvent.
        /// </summary>
        public delegate void OnNewApplicationEntryEvent(object sender, EventArgs e);
        public static event OnNewApplicationEntryEvent OnNewApplicationEntry;
        public static void NewApplicationEntryEvent(object sender, EventArgs e)
        {
            OnNewApplicationEntry?.Invoke(sender, e);
        }
    }
}
