/*
 * Bridges a COM object's outgoing event interface to .NET delegates. Each add_ method creates a
 * sink helper, advises it on a connection point and keeps it in a list. Each remove_ method finds
 * the helper holding an equal delegate, drops it and unadvises it by its cookie. The connection
 * point is fetched lazily by Init from the container given to the constructor: on the first add,
 * and again after the last helper has been removed and both shared fields were nulled. The add and
 * remove methods change m_ConnectionPoint and m_aEventSinkHelpers only while holding a Monitor
 * lock on the provider itself.
 */
namespace CTSCHEDULELib
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    
    internal sealed partial class _DctScheduleEvents_EventProvider : IDisposable
    {
        /// <summary>
        /// Looks up the connection point for the event interface identified by the GUID built on
        /// the next line, then starts a fresh, empty helper list. It is called only from the add_
        /// methods, inside the lock, and only while m_ConnectionPoint is null. The new list
        /// replaces whatever m_aEventSinkHelpers held; after a last removal that is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp;
            // FindConnectionPoint takes the interface ID by ref, which is why it is held in a
            // local variable and rebuilt on each call.
            Guid g = new Guid(new byte[] { 0x90, 0x3b, 0x85, 0xd3, 0x31, 0x5c, 0x65, 0x4e, 0xab, 0x3f, 120, 0x51, 0x37, 0xf8, 0x5e, 0x5e });
            // Through this interop signature a failing HRESULT becomes an exception. A container
            // without this event interface therefore makes the add_ call fail before any helper is
            // created, with m_ConnectionPoint left null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            // Storing the connection point is what marks the provider as initialised: the add_
            // methods test m_ConnectionPoint, not the list, to decide whether Init must run.
            this.m_ConnectionPoint = tmp;
            // The list is created only after the lookup has returned, so a failed lookup leaves it
            // as it was.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one PreLoad handler by giving it its own sink helper and its own advise
        /// cookie. The whole body runs under the same lock as every remove_ method, so the list and
        /// connection point cannot change between the null check, the Advise call and the Add.
        /// </summary>
        public void add_PreLoad(_DctScheduleEvents_PreLoadEventHandler handler)
        {
            // The lock is the provider instance itself. The Monitor.Exit in the finally releases
            // it even when Init or Advise throws.
            Monitor.Enter(this);
            try
            {
                // Null here means that nothing has been subscribed yet, or that the last handler
                // was removed and the connection point released. Either way Init must fetch the
                // connection point before Advise can be called.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each handler gets a new helper, never a shared one, because remove_ unadvises by
                // the helper's own cookie; a shared helper would be torn down for every handler it
                // carried.
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise registers the helper as a sink with the COM object and returns the cookie
                // for this registration. If it throws, the helper is never stored and nothing
                // needs undoing.
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                // The cookie is kept on the helper because remove_PreLoad must hand the same value
                // back to Unadvise. Example: if Advise returns 7, a later Unadvise(7) detaches
                // exactly this helper.
                item.m_dwCookie = pdwCookie;
                // Only this delegate field is set; the helper's other delegate fields stay null.
                // That is how each remove_ method passes over helpers belonging to other events.
                item.m_PreLoadDelegate = handler;
                // The helper is appended last, after its cookie and delegate are in place, so the
                // list holds only helpers that Advise accepted.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a SetTips handler through the same steps as add_PreLoad. All events share one
        /// connection point and one helper list. If a PreLoad handler is already attached,
        /// m_ConnectionPoint is non-null, Init is skipped, and the SetTips helper is advised on the
        /// existing connection point.
        /// </summary>
        public void add_SetTips(_DctScheduleEvents_SetTipsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_SetTipsDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a DropItem handler. Example: after one PreLoad, one SetTips and one DropItem
        /// subscription, the list holds three helpers. Each has its own cookie and exactly one
        /// non-null delegate field, and the COM object holds three separate sink registrations.
        /// </summary>
        public void add_DropItem(_DctScheduleEvents_DropItemEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_DropItemDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ValuePoint handler. A null handler is still advised and stored, with its
        /// ValuePoint field left null. remove_ValuePoint skips helpers whose field is null, so that
        /// entry is not found by any remove call.
        /// </summary>
        public void add_ValuePoint(_DctScheduleEvents_ValuePointEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ValuePointDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a Click handler. Advise is a call into the COM object made while the
        /// provider's lock is held, so a remove_ on another thread waits until the call returns. No
        /// other thread ever sees a helper in the list without its cookie.
        /// </summary>
        public void add_Click(_DctScheduleEvents_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a DblClick handler. Init runs here only when no connection point is held.
        /// Once one exists, adds of any event only call Advise, so the lookup happens once for as
        /// long as the connection point is kept.
        /// </summary>
        public void add_DblClick(_DctScheduleEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a KeyDown handler. If Advise throws, the exception passes through the
        /// finally, the lock is released and the list is unchanged. A connection point fetched by
        /// Init just before stays stored, so a later add reuses it instead of looking it up again.
        /// </summary>
        public void add_KeyDown(_DctScheduleEvents_KeyDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_KeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a KeyPress handler. The 0 given to pdwCookie is overwritten by Advise's out
        /// parameter before it is used. The stored value is what remove_KeyPress later passes to
        /// Unadvise.
        /// </summary>
        public void add_KeyPress(_DctScheduleEvents_KeyPressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_KeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a MouseUp handler. Delegates are stored per event in separate helper fields,
        /// so a handler is compared only within its own event: remove_MouseUp looks at
        /// m_MouseUpDelegate alone.
        /// </summary>
        public void add_MouseUp(_DctScheduleEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a MouseDown handler. Add appends, so the list keeps subscription order.
        /// Removal scans from index 0, so among equal handlers the earliest-added helper is the one
        /// detached first.
        /// </summary>
        public void add_MouseDown(_DctScheduleEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a MouseMove handler. Each call costs one COM sink registration. Attaching the
        /// same handler three times leaves three helpers and three cookies, which need three
        /// remove_MouseMove calls to detach.
        /// </summary>
        public void add_MouseMove(_DctScheduleEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a KeyUp handler. m_ConnectionPoint is checked and set under the lock. Two
        /// threads adding their first handlers at once therefore cannot both run Init and overwrite
        /// each other's connection point.
        /// </summary>
        public void add_KeyUp(_DctScheduleEvents_KeyUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_KeyUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a CtrlError handler. Apart from the delegate type and the helper field it
        /// fills, this method is step for step the same as add_PreLoad. A change to the
        /// subscription steps has to be made in every add_ method alike.
        /// </summary>
        public void add_CtrlError(_DctScheduleEvents_CtrlErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_CtrlErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarRightClick handler. The helper object itself is what Advise hands to the
        /// COM object as the sink. The list entry is the only place the provider keeps that helper
        /// and its cookie for remove_BarRightClick.
        /// </summary>
        public void add_BarRightClick(_DctScheduleEvents_BarRightClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarRightClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarLeftClick handler. Example cycle with no handlers attached: adding one
        /// runs Init, advises one helper and leaves a count of 1. Removing it unadvises, releases
        /// the connection point and nulls both fields. Adding again runs Init a second time and
        /// asks the container afresh.
        /// </summary>
        public void add_BarLeftClick(_DctScheduleEvents_BarLeftClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarLeftClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarDblClick handler. Nothing checks whether an equal delegate is already in
        /// the list, so each call adds a separate registration, and each registration needs its own
        /// remove.
        /// </summary>
        public void add_BarDblClick(_DctScheduleEvents_BarDblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarDblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an ItemSelect handler. remove_ItemSelect later compares delegates with
        /// Equals, which compares target and method. A caller may therefore unsubscribe by passing
        /// a freshly created delegate for the same method on the same object.
        /// </summary>
        public void add_ItemSelect(_DctScheduleEvents_ItemSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ItemSelectDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ListClick handler. If Init throws because the container lacks the event
        /// interface, no Advise happens and m_ConnectionPoint stays null. Each later add of any
        /// event then retries the lookup.
        /// </summary>
        public void add_ListClick(_DctScheduleEvents_ListClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ListClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ListDblClick handler. A multicast delegate is stored as one value and
        /// advised once. remove_ListDblClick detaches it only when given a delegate equal to that
        /// whole combination.
        /// </summary>
        public void add_ListDblClick(_DctScheduleEvents_ListDblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ListDblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarAdded handler. The list is an untyped ArrayList, but the add_ methods
        /// put only _DctScheduleEvents_SinkHelper instances into it. That is what lets each remove_
        /// method cast entries back without a type check.
        /// </summary>
        public void add_BarAdded(_DctScheduleEvents_BarAddedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarAddedDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarDeleted handler. Only one field per helper is set, so a helper never
        /// serves two events. The list length is the sum of subscriptions across all events, and
        /// that total, not a per-event count, decides when the connection point is released.
        /// </summary>
        public void add_BarDeleted(_DctScheduleEvents_BarDeletedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarDeletedDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarSelect handler. The lock is taken before the null check, so no other
        /// thread can act on a connection point stored by Init while its list is still being
        /// created.
        /// </summary>
        public void add_BarSelect(_DctScheduleEvents_BarSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarSelectDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarUnSelect handler. If Advise fails right after Init, the provider holds a
        /// connection point and an empty list. That connection point is kept until a later add
        /// succeeds and that helper is removed again.
        /// </summary>
        public void add_BarUnSelect(_DctScheduleEvents_BarUnSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarUnSelectDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarPreSelect handler. The helper's delegate field is set only after Advise
        /// returns; the COM registration depends solely on the helper object passed as the sink.
        /// </summary>
        public void add_BarPreSelect(_DctScheduleEvents_BarPreSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarPreSelectDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarChanged handler. The provider does nothing with the handler beyond
        /// storing it on the helper and comparing it on removal.
        /// </summary>
        public void add_BarChanged(_DctScheduleEvents_BarChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarSizing handler. The lock is held across Init and Advise, so a slow COM
        /// call here delays every other add_ and remove_ on the same provider until it returns.
        /// </summary>
        public void add_BarSizing(_DctScheduleEvents_BarSizingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarSizingDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes an UndoChanged handler. Cookies come from the COM object and go back to it
        /// only through Unadvise. The provider treats them as opaque values and never orders,
        /// compares or reuses them.
        /// </summary>
        public void add_UndoChanged(_DctScheduleEvents_UndoChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_UndoChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ScheduleOver handler. With k helpers already in the list, this call appends
        /// at index k, so it becomes the last candidate scanned by any remove_ method.
        /// </summary>
        public void add_ScheduleOver(_DctScheduleEvents_ScheduleOverEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ScheduleOverDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ScrollTrack handler. Nothing here bounds the list. Each subscription that
        /// is never removed keeps its helper, its delegate and the delegate's target object
        /// reachable through the provider.
        /// </summary>
        public void add_ScrollTrack(_DctScheduleEvents_ScrollTrackEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ScrollTrackDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarVertMove handler. m_ConnectionPoint is tested rather than the list, and
        /// a last removal nulls both fields together, so a provider emptied that way is
        /// reinitialised here through Init.
        /// </summary>
        public void add_BarVertMove(_DctScheduleEvents_BarVertMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarVertMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a BarPreDrop handler. Example: with helpers for Click at index 0 and
        /// BarSizing at index 1, this call skips Init, advises a third helper and stores it at
        /// index 2, with only m_BarPreDropDelegate set.
        /// </summary>
        public void add_BarPreDrop(_DctScheduleEvents_BarPreDropEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_BarPreDropDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a PrePrint handler. Monitor.Enter sits outside the try, so the finally's Exit
        /// runs only once the lock has actually been taken; from then on, every path out of the
        /// body releases it.
        /// </summary>
        public void add_PrePrint(_DctScheduleEvents_PrePrintEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_PrePrintDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a FirstDraw handler. Subscribing here after other events already have
        /// handlers adds a registration on the same connection point. The provider keeps no
        /// per-event table, only the flat list of helpers.
        /// </summary>
        public void add_FirstDraw(_DctScheduleEvents_FirstDrawEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_FirstDrawDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ScheduleClick handler. The stored delegate keeps its target object alive
        /// while subscribed. Calling remove_ScheduleClick drops the list entry and with it the
        /// provider's reference.
        /// </summary>
        public void add_ScheduleClick(_DctScheduleEvents_ScheduleClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ScheduleClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a CheckClick handler. A concurrent removal of the last other handler takes
        /// the same lock, so it either finishes first, in which case this call runs Init afresh, or
        /// it waits until this helper is already in the list.
        /// </summary>
        public void add_CheckClick(_DctScheduleEvents_CheckClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_CheckClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Subscribes a ListSize handler. Like the other add_ methods, it leaves m_ConnectionPoint
        /// set once Init has succeeded, even when Advise then throws.
        /// </summary>
        public void add_ListSize(_DctScheduleEvents_ListSizeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _DctScheduleEvents_SinkHelper item = new _DctScheduleEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(item, out pdwCookie);
                item.m_dwCookie = pdwCookie;
                item.m_ListSizeDelegate = handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one PreLoad handler. The first helper whose PreLoad delegate equals handler
        /// is dropped from the list and its cookie is unadvised. If that helper was the only entry
        /// of any event, the connection point is released as well. A handler that was never added,
        /// or was already removed, leaves everything unchanged without an error.
        /// </summary>
        public void remove_PreLoad(_DctScheduleEvents_PreLoadEventHandler handler)
        {
            // This is the same lock the add_ methods take, so the scan, removal and release happen
            // as one step relative to any subscription.
            Monitor.Enter(this);
            try
            {
                // The list is null when nothing was ever subscribed or after the last helper was
                // removed. In that case there is nothing to detach and m_ConnectionPoint is not
                // touched.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read once before the loop. It stays valid as a bound because the
                    // loop ends with break right after the single RemoveAt. It also serves later
                    // as the size the list had before the removal.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Helpers for other events have a null PreLoad field and are skipped.
                        // Example: with the list [Click helper, PreLoad A, PreLoad A'], where A
                        // and A' are equal, i=0 is skipped, i=1 matches, and only that entry is
                        // removed.
                        if ((helper.m_PreLoadDelegate != null) && helper.m_PreLoadDelegate.Equals(handler))
                        {
                            // The entry leaves the list before Unadvise. If Unadvise throws, the
                            // helper is already gone and the exception passes through the finally
                            // with the lock released.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The cookie recorded by add_PreLoad identifies this exact
                            // registration, so other helpers, even those holding an equal
                            // delegate, stay advised.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before RemoveAt, so 1 means the list is now empty.
                            // Example: with count 3, two helpers remain and the connection point
                            // stays; with count 1, nothing is left and the connection point is
                            // released.
                            if (count == 1)
                            {
                                // Releases the provider's reference to the connection point's
                                // runtime callable wrapper. This comes after Unadvise, which still
                                // needs the wrapper.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                // Nulling this field makes the next add_ call run Init again and
                                // fetch a new connection point from the container, which the
                                // constructor stored and which is kept.
                                this.m_ConnectionPoint = null;
                                // The list is nulled too, so a later remove_ call for any event
                                // returns at the null check instead of scanning an empty list.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only one helper is removed per call. Leaving here also keeps i from
                            // indexing into a list that has just become shorter.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one SetTips handler with the same steps as remove_PreLoad. Example: with
        /// the list [PreLoad helper, cookie 3; SetTips helper, cookie 4] and count 2, i=0 is
        /// skipped because its SetTips field is null. i=1 matches, RemoveAt(1) and Unadvise(4) run,
        /// and since count is 2 the connection point is kept for the PreLoad helper.
        /// </summary>
        public void remove_SetTips(_DctScheduleEvents_SetTipsEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_SetTipsDelegate != null) && helper.m_SetTipsDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one DropItem handler. A handler added twice has two helpers: the first call
        /// removes the earlier one and the second call the later one. Only a call that finds count
        /// 1 releases the connection point.
        /// </summary>
        public void remove_DropItem(_DctScheduleEvents_DropItemEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_DropItemDelegate != null) && helper.m_DropItemDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ValuePoint handler. Passing null matches nothing, because the test
        /// requires a non-null stored delegate before Equals is called; the list and connection
        /// point stay as they were.
        /// </summary>
        public void remove_ValuePoint(_DctScheduleEvents_ValuePointEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ValuePointDelegate != null) && helper.m_ValuePointDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one Click handler. The release decision counts helpers of every event. With
        /// one Click helper and one KeyDown helper, count is 2, so removing the Click handler keeps
        /// the connection point for KeyDown.
        /// </summary>
        public void remove_Click(_DctScheduleEvents_ClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one DblClick handler. If no helper matches, the loop runs to count without
        /// a break, nothing is unadvised and no exception is raised; other subscriptions are left
        /// untouched.
        /// </summary>
        public void remove_DblClick(_DctScheduleEvents_DblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one KeyDown handler. A helper can be in the list only after add_KeyDown
        /// stored it, which required a connection point. A release nulls the list together with
        /// m_ConnectionPoint, so m_ConnectionPoint is set whenever a match reaches Unadvise.
        /// </summary>
        public void remove_KeyDown(_DctScheduleEvents_KeyDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_KeyDownDelegate != null) && helper.m_KeyDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one KeyPress handler. A multicast delegate added as one handler must be
        /// removed with an equal multicast delegate. Passing just one of its parts does not match,
        /// since delegate Equals compares the whole invocation list.
        /// </summary>
        public void remove_KeyPress(_DctScheduleEvents_KeyPressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_KeyPressDelegate != null) && helper.m_KeyPressDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one MouseUp handler. After Unadvise the COM object no longer holds this
        /// helper as a sink, and after RemoveAt the provider no longer references it. The helper
        /// and its delegate target can then be collected if nothing else holds them.
        /// </summary>
        public void remove_MouseUp(_DctScheduleEvents_MouseUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one MouseDown handler. The scan runs from index 0 upward, so among equal
        /// MouseDown delegates the one subscribed first is detached first.
        /// </summary>
        public void remove_MouseDown(_DctScheduleEvents_MouseDownEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one MouseMove handler. Example with a single subscription overall: count is
        /// 1, i=0 matches, and the list becomes empty. Unadvise runs with the stored cookie, then
        /// the connection point is released and both fields become null. A second remove_MouseMove
        /// call returns at the null check.
        /// </summary>
        public void remove_MouseMove(_DctScheduleEvents_MouseMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one KeyUp handler. Unadvise is a COM call made with the lock held, so an
        /// add_ or remove_ on another thread waits until the COM object has finished detaching this
        /// sink.
        /// </summary>
        public void remove_KeyUp(_DctScheduleEvents_KeyUpEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_KeyUpDelegate != null) && helper.m_KeyUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one CtrlError handler. The remove_ methods differ only in the delegate type
        /// and the helper field they compare. The release rule and the order of RemoveAt, Unadvise
        /// and ReleaseComObject have to stay identical across all of them.
        /// </summary>
        public void remove_CtrlError(_DctScheduleEvents_CtrlErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_CtrlErrorDelegate != null) && helper.m_CtrlErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarRightClick handler. If Unadvise throws, the release branch is
        /// skipped even when count was 1. The list then stays non-null but empty and
        /// m_ConnectionPoint stays set, so the next add_ reuses that connection point instead of
        /// calling Init.
        /// </summary>
        public void remove_BarRightClick(_DctScheduleEvents_BarRightClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarRightClickDelegate != null) && helper.m_BarRightClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarLeftClick handler. Only m_BarLeftClickDelegate is compared, so
        /// BarRightClick and BarDblClick helpers holding a delegate for the same method are never
        /// touched here.
        /// </summary>
        public void remove_BarLeftClick(_DctScheduleEvents_BarLeftClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarLeftClickDelegate != null) && helper.m_BarLeftClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarDblClick handler. The cast of each list entry relies on the list
        /// holding only sink helpers; any other object in it would make the cast throw
        /// InvalidCastException inside the lock, which the finally still releases.
        /// </summary>
        public void remove_BarDblClick(_DctScheduleEvents_BarDblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarDblClickDelegate != null) && helper.m_BarDblClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ItemSelect handler. Example: with the list [ItemSelect h1, ListClick
        /// h2, ItemSelect h1] and count 3, i=0 matches, entry 0 is removed and its cookie
        /// unadvised, and the loop stops. The second ItemSelect registration, now at index 1,
        /// remains advised.
        /// </summary>
        public void remove_ItemSelect(_DctScheduleEvents_ItemSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ItemSelectDelegate != null) && helper.m_ItemSelectDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ListClick handler. The short-circuit &amp;&amp; keeps Equals from being
        /// called on a null field, so helpers of every other event are passed over without a
        /// NullReferenceException.
        /// </summary>
        public void remove_ListClick(_DctScheduleEvents_ListClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ListClickDelegate != null) && helper.m_ListClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ListDblClick handler. With an empty but non-null list, as left after an
        /// add whose Advise threw, count is 0. The loop body never runs and the connection point
        /// stays held.
        /// </summary>
        public void remove_ListDblClick(_DctScheduleEvents_ListDblClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ListDblClickDelegate != null) && helper.m_ListDblClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarAdded handler. The release sits inside the matching branch, so a
        /// call that matches nothing never releases the connection point, even when the list holds
        /// exactly one helper of another event.
        /// </summary>
        public void remove_BarAdded(_DctScheduleEvents_BarAddedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarAddedDelegate != null) && helper.m_BarAddedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarDeleted handler. The comparison uses Equals, not reference identity,
        /// so two separately created delegates for the same instance method and target are
        /// interchangeable here. For static methods both targets are null and only the method has
        /// to match.
        /// </summary>
        public void remove_BarDeleted(_DctScheduleEvents_BarDeletedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarDeletedDelegate != null) && helper.m_BarDeletedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarSelect handler. RemoveAt shifts later entries down by one. That
        /// shift does not disturb the scan, because the loop exits at once.
        /// </summary>
        public void remove_BarSelect(_DctScheduleEvents_BarSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarSelectDelegate != null) && helper.m_BarSelectDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarUnSelect handler. After a release the provider still keeps
        /// m_ConnectionPointContainer, so it can be subscribed again any number of times; this
        /// method never releases the container.
        /// </summary>
        public void remove_BarUnSelect(_DctScheduleEvents_BarUnSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarUnSelectDelegate != null) && helper.m_BarUnSelectDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarPreSelect handler. Example: with count 2, BarPreSelect at index 0
        /// and BarChanged at index 1, the match at i=0 removes it and Unadvise runs. Since count 2
        /// is not 1, the BarChanged helper moves to index 0 and the connection point is kept.
        /// </summary>
        public void remove_BarPreSelect(_DctScheduleEvents_BarPreSelectEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarPreSelectDelegate != null) && helper.m_BarPreSelectDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarChanged handler. Marshal.ReleaseComObject is reached only for the
        /// last helper, so while any subscription of any event remains, the provider keeps its
        /// reference to the connection point.
        /// </summary>
        public void remove_BarChanged(_DctScheduleEvents_BarChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarChangedDelegate != null) && helper.m_BarChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarSizing handler. Removal and Unadvise are paired: the helper taken
        /// out of the list has its own cookie passed to Unadvise in the same call.
        /// </summary>
        public void remove_BarSizing(_DctScheduleEvents_BarSizingEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarSizingDelegate != null) && helper.m_BarSizingDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one UndoChanged handler. The lock covers the whole method, so the count
        /// read, the scan and the release decision all see the same list. A concurrent add_ cannot
        /// slip a helper in between them and then find its connection point released.
        /// </summary>
        public void remove_UndoChanged(_DctScheduleEvents_UndoChangedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_UndoChangedDelegate != null) && helper.m_UndoChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ScheduleOver handler. A later Init fetches a new connection point; no
        /// cookie from before the release is carried over, since every helper that held one has
        /// already left the list.
        /// </summary>
        public void remove_ScheduleOver(_DctScheduleEvents_ScheduleOverEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ScheduleOverDelegate != null) && helper.m_ScheduleOverDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ScrollTrack handler. The method returns nothing and does not report
        /// whether a handler was found; a caller that needs to know must track its own
        /// subscriptions.
        /// </summary>
        public void remove_ScrollTrack(_DctScheduleEvents_ScrollTrackEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ScrollTrackDelegate != null) && helper.m_ScrollTrackDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarVertMove handler. Worked release case with count 1 holding this
        /// handler's helper: RemoveAt(0) empties the list, Unadvise detaches the sink, and
        /// ReleaseComObject drops the connection point. m_ConnectionPoint and m_aEventSinkHelpers
        /// then both become null, the same state the add_ methods treat as "not yet initialised".
        /// </summary>
        public void remove_BarVertMove(_DctScheduleEvents_BarVertMoveEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarVertMoveDelegate != null) && helper.m_BarVertMoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one BarPreDrop handler. Unadvise has to come before ReleaseComObject: once
        /// the wrapper is released, a further call through m_ConnectionPoint would fail, so the
        /// release stays last in the matching branch.
        /// </summary>
        public void remove_BarPreDrop(_DctScheduleEvents_BarPreDropEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_BarPreDropDelegate != null) && helper.m_BarPreDropDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one PrePrint handler. The break runs whether or not the release branch ran,
        /// so with count 1 the loop stops before it could read from the list field that was just
        /// set to null.
        /// </summary>
        public void remove_PrePrint(_DctScheduleEvents_PrePrintEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_PrePrintDelegate != null) && helper.m_PrePrintDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one FirstDraw handler. Only helpers whose FirstDraw field is non-null are
        /// ever compared, so a registration stored with a null FirstDraw delegate is never matched
        /// here.
        /// </summary>
        public void remove_FirstDraw(_DctScheduleEvents_FirstDrawEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_FirstDrawDelegate != null) && helper.m_FirstDrawDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ScheduleClick handler. Example with only two equal ScheduleClick
        /// subscriptions: the first call sees count 2, removes index 0 and keeps the connection
        /// point. The second call sees count 1, removes the remaining helper and releases the
        /// connection point.
        /// </summary>
        public void remove_ScheduleClick(_DctScheduleEvents_ScheduleClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ScheduleClickDelegate != null) && helper.m_ScheduleClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one CheckClick handler. The finally releases the provider lock on every
        /// path, including the early exit when the list is null and any exception from Unadvise or
        /// ReleaseComObject.
        /// </summary>
        public void remove_CheckClick(_DctScheduleEvents_CheckClickEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_CheckClickDelegate != null) && helper.m_CheckClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes one ListSize handler. Like the other remove_ methods, it leaves both shared
        /// fields null exactly when it removes the only remaining helper of any event.
        /// </summary>
        public void remove_ListSize(_DctScheduleEvents_ListSizeEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _DctScheduleEvents_SinkHelper helper = (_DctScheduleEvents_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ListSizeDelegate != null) && helper.m_ListSizeDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the container only; no COM call happens until the first add_. The cast throws
        /// InvalidCastException at once if the object does not implement IConnectionPointContainer.
        /// A null container passes the cast and fails only when Init calls FindConnectionPoint on
        /// it.
        /// </summary>
        public _DctScheduleEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer) container;
        }

        public void Dispose()
        {
            // Finalize is looked up on object and invoked on this. Reflection dispatches the
            // virtual call to the most derived override, so the provider's finalizer, if its type
            // defines one, runs here synchronously. If it throws, Invoke wraps the error in a
            // TargetInvocationException and the next line is skipped.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Suppresses finalization so the runtime does not run the finalizer a second time when
            // the provider is collected.
            GC.SuppressFinalize(this);
        }
    }
}
