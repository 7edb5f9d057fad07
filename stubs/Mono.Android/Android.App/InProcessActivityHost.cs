// The stand-in's own activity host (host stand-in, plain; not an Android API): one task (a back
// stack of activities) run the way Android's activity manager runs it, dialogs, and intents no
// app activity takes. It is the default when no host registers; the host runner may use it as it
// is, derive from it, or implement IActivityHost itself. See /work/notes/android-host-api.md.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.App
{
    public class InProcessActivityHost : IActivityHost
    {
        bool ended;
        readonly object sync = new object();
        readonly List<Activity> stack = new List<Activity>();
        readonly List<Activity> leaving = new List<Activity>();
        readonly HashSet<Activity> noHistory = new HashSet<Activity>();
        readonly Dictionary<Activity, Intent> newIntents = new Dictionary<Activity, Intent>();
        readonly Dictionary<Activity, (int code, Result result, Intent data)> results = new Dictionary<Activity, (int, Result, Intent)>();
        readonly List<Dialog> dialogs = new List<Dialog>();
        readonly List<Intent> external = new List<Intent>();
        readonly List<string> messages = new List<string>();
        readonly Queue<Action> pending = new Queue<Action>();
        SystemRequest systemRequest;
        int depth;

        public Instrumentation Instrumentation { get; set; } = Instrumentation.Instance;

        /// <summary>Raised after an activity reached Resumed.</summary>
        public event Action<Activity> ActivityResumed;

        /// <summary>Raised after an activity was destroyed.</summary>
        public event Action<Activity> ActivityDestroyed;

        public event Action<Dialog> DialogShown;

        public event Action<Dialog> DialogDismissed;

        /// <summary>Raised for an intent no app activity takes (a web page, the dialler, settings...).</summary>
        public event Action<Intent> ExternalIntentStarted;

        public event Action<string> MessageShown;

        /// <summary>The task's activities, bottom first.</summary>
        public IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (sync)
                    return stack.ToList();
            }
        }

        public Activity TopActivity
        {
            get
            {
                lock (sync)
                    return stack.LastOrDefault();
            }
        }

        /// <summary>Dialogs showing, oldest first.</summary>
        public IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                lock (sync)
                    return dialogs.ToList();
            }
        }

        /// <summary>Dialogs showing over an activity (owned by it or one of its fragments), oldest first.</summary>
        public IReadOnlyList<Dialog> DialogsOf(Activity activity)
        {
            lock (sync)
                return dialogs.Where(d => d.OwnerActivity == activity).ToList();
        }

        public IReadOnlyList<Intent> ExternalIntents
        {
            get
            {
                lock (sync)
                    return external.ToList();
            }
        }

        public IReadOnlyList<string> Messages
        {
            get
            {
                lock (sync)
                    return messages.ToList();
            }
        }

        /// <summary>True while the app has been moved to the background (MoveTaskToBack).</summary>
        public bool InBackground { get; private set; }

        // ------------------------------------------------------------ what the host calls

        /// <summary>Creates the application (the app's [Application] class, or the given type)
        /// through Instrumentation and runs its OnCreate.</summary>
        public virtual Application StartApplication(Type applicationType = null)
        {
            Application application = null;
            Execute(() =>
            {
                application = Instrumentation.NewApplication(applicationType ?? ActivityThread.FindApplicationType() ?? typeof(Application));
                Instrumentation.CallApplicationOnCreate(application);
            });
            return application;
        }

        /// <summary>An intent from outside the app (launcher, link, notification): NewTask is
        /// added. The launcher's own intent (MAIN/LAUNCHER, no extras, no data) only brings a
        /// running task to the front. Returns the top activity afterwards.</summary>
        public virtual Activity Launch(Intent intent)
        {
            if (intent == null)
                throw new ArgumentNullException(nameof(intent));
            intent.AddFlags(ActivityFlags.NewTask);
            Execute(() =>
            {
                InBackground = false;
                var launcher = intent.Action == Intent.ActionMain && intent.HasCategory(Intent.CategoryLauncher) && intent.Extras == null && intent.Data == null
                    && (intent.Flags & (ActivityFlags.ClearTask | ActivityFlags.ClearTop)) == 0;
                if (launcher && stack.Count > 0)
                    Settle();
                else
                    Start(null, intent, -1);
            });
            return TopActivity;
        }

        /// <summary>Starts the MainLauncher activity as the launcher does (MAIN/LAUNCHER), with
        /// the extras given (e.g. a tapped notification's bundle).</summary>
        public virtual Activity LaunchMainActivity(Bundle extras = null)
        {
            var main = ActivityThread.FindMainLauncher() ?? throw new InvalidOperationException("The app has no MainLauncher activity");
            var intent = new Intent(Intent.ActionMain).AddCategory(Intent.CategoryLauncher).SetClass(null, main);
            if (extras != null)
                intent.PutExtras(extras);
            return Launch(intent);
        }

        /// <summary>The back key: cancels the top dialog when it is cancelable (a dialog that is
        /// not swallows the key), else calls the top activity's OnBackPressed. False when no
        /// activity is running.</summary>
        public virtual bool Back()
        {
            var handled = false;
            Execute(() =>
            {
                var top = stack.LastOrDefault();
                if (top == null)
                    return;
                handled = true;
                var dialog = DialogsOf(top).LastOrDefault();
                if (dialog != null)
                {
                    if (dialog.Cancelable)
                        dialog.Cancel();
                    return;
                }
                top.OnBackPressed();
            });
            return handled;
        }

        /// <summary>A tap on an options-menu item (or Up: android.R.id.home) of the top activity.</summary>
        public virtual bool SelectMenuItem(int itemId)
        {
            var handled = false;
            Execute(() =>
            {
                var top = stack.LastOrDefault();
                if (top != null)
                    handled = Instrumentation.SelectOptionsItem(top, itemId);
            });
            return handled;
        }

        /// <summary>The system ends the app's process: its activities and dialogs go without their
        /// lifecycle callbacks, as a killed process gets none, and the main queue is emptied.</summary>
        public virtual void EndProcess()
        {
            lock (sync)
            {
                // What the ended process still asks (its late replies, its timers) reaches no one.
                ended = true;
                stack.Clear();
                leaving.Clear();
                noHistory.Clear();
                newIntents.Clear();
                results.Clear();
                dialogs.Clear();
                systemRequest = null;
                pending.Clear();
            }
            Looper.MainLooper.Remove(m => true);
        }

        /// <summary>Runs an action of the host's as one step: requests the app makes meanwhile
        /// (start, finish...) run after it, in order.</summary>
        public void Execute(Action action)
        {
            lock (sync)
                depth++;
            try
            {
                action();
                while (true)
                {
                    Action next;
                    lock (sync)
                    {
                        if (pending.Count == 0)
                            break;
                        next = pending.Dequeue();
                    }
                    next();
                }
            }
            finally
            {
                lock (sync)
                    depth--;
            }
        }

        /// <summary>A request from the app: inside a host step it runs after the step; on the main
        /// thread otherwise it is posted to the main queue (as Android runs it after the current
        /// message); with no prepared main looper it runs at once.</summary>
        protected void Request(Action action)
        {
            if (ended)
                return;
            lock (sync)
                if (depth > 0 && Looper.MainLooper.IsCurrentThread)
                {
                    pending.Enqueue(action);
                    return;
                }
            if (Looper.MainLooper.IsPrepared)
                Looper.MainLooper.Enqueue(() => Execute(action), 0, this);
            else
                Execute(action);
        }

        // ------------------------------------------------------------ IActivityHost

        public virtual void StartActivity(Context source, Intent intent, Bundle options, int requestCode) =>
            Request(() => Start(source as Activity, new Intent(intent), requestCode));

        public virtual void FinishActivity(Activity activity) => Request(Settle);

        public virtual void FinishAffinity(Activity activity) => Request(() =>
        {
            var index = stack.IndexOf(activity);
            for (var i = 0; i <= index; i++)
                stack[i].MarkFinishing();
            Settle();
        });

        public virtual bool MoveTaskToBack(Activity activity, bool nonRoot)
        {
            if (nonRoot && !IsTaskRoot(activity))
                return false;
            Request(() =>
            {
                InBackground = true;
                Settle();
            });
            return true;
        }

        public virtual bool IsTaskRoot(Activity activity)
        {
            lock (sync)
                return stack.FirstOrDefault(a => !a.IsFinishing) == activity;
        }

        public virtual void ShowDialog(Dialog dialog)
        {
            if (ended)
                return;
            lock (sync)
            {
                dialogs.Remove(dialog);
                dialogs.Add(dialog);
            }
            DialogShown?.Invoke(dialog);
        }

        public virtual void DismissDialog(Dialog dialog)
        {
            bool removed;
            lock (sync)
                removed = dialogs.Remove(dialog);
            if (removed)
                DialogDismissed?.Invoke(dialog);
        }

        /// <summary>Answers with the package manager's permission states when all are granted;
        /// otherwise the system asks the user (SystemRequest) and answers once they choose.</summary>
        public virtual void RequestPermissions(Activity activity, string[] permissions, int requestCode) => Request(() =>
        {
            var missing = permissions.Where(p => activity.PackageManager.CheckPermission(p, activity.PackageName) != Permission.Granted).ToList();
            void Answer() => Instrumentation.CallActivityOnRequestPermissionsResult(activity, requestCode, permissions,
                permissions.Select(p => activity.PackageManager.CheckPermission(p, activity.PackageName)).ToArray());
            // Android asks for background location only once foreground location is granted.
            var background = "android.permission.ACCESS_BACKGROUND_LOCATION";
            if (missing.Count == 0 || missing.Contains(background) && !permissions.Contains("android.permission.ACCESS_FINE_LOCATION")
                && activity.PackageManager.CheckPermission("android.permission.ACCESS_FINE_LOCATION", activity.PackageName) != Permission.Granted)
            {
                Answer();
                return;
            }
            ShowSystemRequest($"Allow {activity.PackageName}: {string.Join(", ", missing)}?", allow =>
            {
                if (allow)
                    foreach (var permission in missing)
                        PackageManager.SetPermission(permission, Permission.Granted);
                Answer();
            });
        });

        /// <summary>The system's dialog waiting for the user (a permission request, the request to
        /// ignore battery optimisations), or null.</summary>
        public SystemRequest PendingSystemRequest
        {
            get
            {
                lock (sync)
                    return systemRequest;
            }
        }

        public event Action<SystemRequest> SystemRequestShown;

        /// <summary>The user answers the system's dialog: allow or deny.</summary>
        public virtual void AnswerSystemRequest(bool allow)
        {
            SystemRequest request;
            lock (sync)
            {
                request = systemRequest ?? throw new InvalidOperationException("no system dialog is shown");
                systemRequest = null;
            }
            Execute(() => request.Answer(allow));
        }

        void ShowSystemRequest(string text, Action<bool> answer)
        {
            var request = new SystemRequest(text, answer);
            lock (sync)
                systemRequest = request;
            SystemRequestShown?.Invoke(request);
        }

        public virtual void SendBroadcast(Context source, Intent intent)
        {
        }

        public virtual ComponentName StartService(Context source, Intent intent) => intent.Component;

        public virtual void ShowMessage(Context source, string text)
        {
            lock (sync)
                messages.Add(text);
            MessageShown?.Invoke(text);
        }

        /// <summary>An intent no app activity takes.</summary>
        protected virtual void StartExternal(Intent intent)
        {
            lock (sync)
                external.Add(intent);
            ExternalIntentStarted?.Invoke(intent);
        }

        // ------------------------------------------------------------ the activity manager

        void Start(Activity source, Intent intent, int requestCode)
        {
            if (intent.Action == Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations && source != null)
            {
                // The system's dialog; its answer comes back as the source's activity result.
                ShowSystemRequest($"Let {source.PackageName} always run in the background?", allow =>
                {
                    PowerManager.SetIgnoringBatteryOptimizations(source.PackageName, allow);
                    if (requestCode < 0 || !stack.Contains(source))
                        return;
                    if (source.LifecycleState == ActivityState.Resumed)
                        Instrumentation.CallActivityOnPause(source);
                    results[source] = (requestCode, allow ? Result.Ok : Result.Canceled, null);
                    Settle();
                });
                return;
            }
            var info = ActivityThread.ResolveActivity(intent);
            if (info == null)
            {
                StartExternal(intent);
                return;
            }
            var flags = intent.Flags;
            var singleTop = (flags & ActivityFlags.SingleTop) != 0 || info.LaunchMode == LaunchMode.SingleTop;
            var singleTask = info.LaunchMode == LaunchMode.SingleTask || info.LaunchMode == LaunchMode.SingleInstance;
            var live = stack.Where(a => !a.IsFinishing).ToList();
            if ((flags & ActivityFlags.NewTask) != 0 && (flags & ActivityFlags.ClearTask) != 0)
            {
                foreach (var a in live)
                    a.MarkFinishing();
            }
            else if ((flags & ActivityFlags.ClearTop) != 0 || singleTask)
            {
                var existing = live.LastOrDefault(a => a.GetType() == info.Type);
                if (existing != null)
                {
                    foreach (var above in live.Skip(live.IndexOf(existing) + 1))
                        above.MarkFinishing();
                    if (singleTop || singleTask || (flags & ActivityFlags.ClearTop) == 0)
                    {
                        newIntents[existing] = intent;
                        Settle();
                        return;
                    }
                    existing.MarkFinishing();
                }
            }
            else if (singleTop && live.LastOrDefault()?.GetType() == info.Type)
            {
                newIntents[live.Last()] = intent;
                Settle();
                return;
            }
            else if ((flags & ActivityFlags.ReorderToFront) != 0)
            {
                var existing = live.LastOrDefault(a => a.GetType() == info.Type);
                if (existing != null)
                {
                    stack.Remove(existing);
                    stack.Add(existing);
                    Settle();
                    return;
                }
            }
            var activity = Instrumentation.NewActivity(info.Type, intent);
            if (requestCode >= 0 && source != null)
            {
                activity.RequestCode = requestCode;
                activity.ResultTo = source;
            }
            if ((info.Flags & ActivityInfoFlags.NoHistory) != 0 || (flags & ActivityFlags.NoHistory) != 0)
                noHistory.Add(activity);
            lock (sync)
                stack.Add(activity);
            Settle();
        }

        /// <summary>Brings every activity to where it belongs, in Android's order: the resumed
        /// one that is no longer on top pauses, the top one comes up (created, restarted, given its
        /// new intent or result) and resumes, those no longer seen stop, and finished ones (and
        /// NoHistory ones left behind) are destroyed.</summary>
        protected void Settle()
        {
            for (var round = 0; round < 100; round++)
            {
                var changed = false;
                lock (sync)
                {
                    foreach (var finished in stack.Where(a => a.IsFinishing).ToList())
                    {
                        stack.Remove(finished);
                        leaving.Add(finished);
                        changed = true;
                        if (finished.ResultTo != null && finished.RequestCode >= 0 && stack.Contains(finished.ResultTo))
                            results[finished.ResultTo] = (finished.RequestCode, finished.ResultCode, finished.ResultData);
                    }
                }
                var top = InBackground ? null : stack.LastOrDefault();
                foreach (var a in stack.Concat(leaving).ToList())
                    if (a != top && a.LifecycleState == ActivityState.Resumed)
                    {
                        Instrumentation.CallActivityOnPause(a);
                        changed = true;
                    }
                if (top != null)
                {
                    if (newIntents.TryGetValue(top, out var fresh))
                    {
                        newIntents.Remove(top);
                        if (top.LifecycleState == ActivityState.Resumed)
                            Instrumentation.CallActivityOnPause(top);
                        Instrumentation.CallActivityOnNewIntent(top, fresh);
                        changed = true;
                    }
                    if (top.LifecycleState != ActivityState.Resumed)
                    {
                        BringUp(top);
                        changed = true;
                    }
                }
                // Those below stop once the top one shows (one that finished before it showed
                // leaves them as they were).
                var covered = top == null || top.LifecycleState == ActivityState.Resumed;
                foreach (var a in stack.Concat(leaving).ToList())
                    if (a != top && (covered || leaving.Contains(a)) && (a.LifecycleState == ActivityState.Started || a.LifecycleState == ActivityState.Paused))
                    {
                        Instrumentation.CallActivityOnStop(a);
                        changed = true;
                    }
                lock (sync)
                    foreach (var left in stack.Where(a => a != stack.LastOrDefault() && noHistory.Contains(a) && a.LifecycleState == ActivityState.Stopped).ToList())
                    {
                        left.MarkFinishing();
                        stack.Remove(left);
                        leaving.Add(left);
                    }
                foreach (var a in leaving.ToList())
                {
                    if (a.LifecycleState == ActivityState.Resumed)
                        Instrumentation.CallActivityOnPause(a);
                    if (a.LifecycleState == ActivityState.Started || a.LifecycleState == ActivityState.Paused)
                        Instrumentation.CallActivityOnStop(a);
                    if (a.LifecycleState != ActivityState.Destroyed)
                    {
                        Instrumentation.CallActivityOnDestroy(a);
                        foreach (var dialog in DialogsOf(a))
                            DismissDialog(dialog);
                        ActivityDestroyed?.Invoke(a);
                    }
                    lock (sync)
                    {
                        leaving.Remove(a);
                        noHistory.Remove(a);
                        newIntents.Remove(a);
                        results.Remove(a);
                    }
                    changed = true;
                }
                if (!changed)
                    return;
            }
        }

        /// <summary>Takes an activity to Resumed from where it is; stops as soon as it finishes.</summary>
        void BringUp(Activity activity)
        {
            if (activity.LifecycleState == ActivityState.Initialized)
            {
                Instrumentation.CallActivityOnCreate(activity, null);
                if (activity.IsFinishing)
                    return;
            }
            if (activity.LifecycleState == ActivityState.Stopped)
            {
                Instrumentation.CallActivityOnRestart(activity);
                if (activity.IsFinishing)
                    return;
            }
            if (activity.LifecycleState == ActivityState.Created || activity.LifecycleState == ActivityState.Stopped)
            {
                Instrumentation.CallActivityOnStart(activity);
                if (activity.IsFinishing)
                    return;
            }
            if (results.TryGetValue(activity, out var result))
            {
                results.Remove(activity);
                Instrumentation.CallActivityOnActivityResult(activity, result.code, result.result, result.data);
                if (activity.IsFinishing)
                    return;
            }
            Instrumentation.CallActivityOnResume(activity);
            ActivityResumed?.Invoke(activity);
        }
    }

    /// <summary>A dialog of the system's over the app (stand-in's own type).</summary>
    public class SystemRequest
    {
        internal SystemRequest(string text, Action<bool> answer)
        {
            Text = text;
            Answer = answer;
        }

        public string Text { get; }

        internal Action<bool> Answer { get; }
    }
}
