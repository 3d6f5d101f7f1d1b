/*
 * Exercises the IxroVo managed wrappers against NativeMethods. It covers listener wrappers that
 * pass a call to every attached handler, return calls that add user data, and bridges that forward
 * engine callbacks to a GUI object. It also covers commands issued to the peer, jobs pushed to
 * runners, record version comparison, and the release of native blocks on Dispose. NativeMethods'
 * static PeerCommands list, runner list and live block count persist across the tests of the
 * process.
 */
using System;
using System.Collections.Generic;
using IxroVo;
using Xunit;

// The engine stand-in keeps process-wide state (peer commands, runners), so tests run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DraveRia.Tests
{
    public unsafe class IxroVoTests
    {
        /// <summary>
        /// One Gui backs every bridge and records most calls in Calls, so the last bridge test can
        /// check both which calls arrived and their order.
        /// </summary>
        class Gui : IPMPBCGUIDelegate, IPMJobDelegate, IPMGUIDisplayViewController, IPMOperationExecutor, IPMConferenceObserver
        {
            public List<string> Calls = new List<string>();
            public object View = "view";

            public bool CanFeatureStart(string FeatureName) { Calls.Add("CanFeatureStart " + FeatureName); return FeatureName == "ok"; }
            public void BeforeFeatureStart(string FeatureName, object FeatureHandle) { Calls.Add("BeforeFeatureStart " + FeatureName + " " + FeatureHandle); }
            public void OnFeatureStatusChanged(string FeatureName, object FeatuureHandle, int State, Dictionary<string, object> Info) { Calls.Add("OnFeatureStatusChanged " + FeatureName + " " + State + " " + Info["k"]); }
            public void OnPBCStatusChanged(object FeatuureHandle, int State, Dictionary<string, object> Info) { Calls.Add("OnPBCStatusChanged " + State + " " + Info["k"]); }
            public bool OnNewJob(string JobName, PMJobManaged Job) { Calls.Add("OnNewJob " + JobName + " " + (Job != null)); return true; }
            public bool ChangeDisplayMode(int NewModeID) { Calls.Add("ChangeDisplayMode " + NewModeID); return true; }
            public bool ChangeAppearance(int ViewID, Dictionary<string, object> Info) { Calls.Add("ChangeAppearance " + ViewID + " " + Info["k"]); return false; }
            public bool AcquireDisplayView(int ViewID, ref object ViewHandle) { Calls.Add("AcquireDisplayView " + ViewID); ViewHandle = View; return true; }
            public void ReleaseDisplayView(int ViewID) { Calls.Add("ReleaseDisplayView " + ViewID); }
            /// <summary>
            /// GetDisplayMode, ExecSelfOperation, SetOperation and RemoveOperation record nothing,
            /// so they are absent from the expected list at the end of the bridge test.
            /// </summary>
            public int GetDisplayMode() { return 7; }
            public bool ExecOperation(OperationManaged Operation, bool bWait) { Calls.Add("ExecOperation " + bWait); return bWait; }
            public bool ExecSelfOperation(string OperationName, Dictionary<string, object> InData, Dictionary<string, object> OutData) { OutData["r"] = InData["k"]; return true; }
            /// <summary>
            /// SetOperation accepts only binding 3 and RemoveOperation only 4, so the bridge test's
            /// calls with 3 give true, then false, showing the ID reaches the Gui unchanged.
            /// </summary>
            public bool SetOperation(OperationManaged Operation, uint BindingID) { return BindingID == 3; }
            public bool RemoveOperation(uint BindingID) { return BindingID == 4; }
            public void OnStatusChange(uint Status, Dictionary<string, object> DetailInfo) { Calls.Add("OnStatusChange " + Status + " " + DetailInfo["k"]); }
        }

        /// <summary>
        /// Each call builds a new dictionary, so no test sees another's changes to it.
        /// </summary>
        static Dictionary<string, object> Data() { return new Dictionary<string, object> { { "k", "v" } }; }

        [Fact]
        public void ListenerWrappers_CallEveryAttachedHandler_AndNoneAfterRemoval()
        {
            var seen = new List<string>();
            var data = Data();

            // The constructor's handler is attached first, so it runs before the one added later
            // with +=; d["k"] is "v", which gives "gui Ev".
            GUIEventHandler g = (n, d) => seen.Add("gui " + n + d["k"]);
            var gui = new GUIEventManaged(g);
            gui.ListenerEvent += (n, d) => seen.Add("gui2 " + n);
            gui.raise_ListenerEvent("E", data);
            Assert.Equal(new[] { "gui Ev", "gui2 E" }, seen);
            // Removing the constructor's handler leaves only the one added with +=.
            gui.ListenerEvent -= g;
            seen.Clear(); gui.raise_ListenerEvent("E", data);
            Assert.Equal(new[] { "gui2 E" }, seen);

            DataHandler dh = d => seen.Add("data " + d["k"]);
            var dm = new DataManaged(dh);
            seen.Clear(); dm.raise_ListenerEvent(data);
            // For this and each later wrapper, the raise after removal must reach no handler, so
            // seen keeps only the entry from the first raise.
            dm.ListenerEvent -= dh; dm.raise_ListenerEvent(data);
            Assert.Equal(new[] { "data v" }, seen);

            NotificationHandler nh = d => seen.Add("note " + d["k"]);
            var nm = new NotificationManaged(nh);
            seen.Clear(); nm.raise_ListenerEvent(data);
            nm.ListenerEvent -= nh; nm.raise_ListenerEvent(data);
            Assert.Equal(new[] { "note v" }, seen);

            PropertyEventHandler ph = (o, n) => seen.Add("prop " + o + n);
            var pm = new PropertyEventManaged(ph);
            seen.Clear(); pm.raise_ListenerEvent(1, 2);
            pm.ListenerEvent -= ph; pm.raise_ListenerEvent(1, 2);
            Assert.Equal(new[] { "prop 12" }, seen);

            TaskStateHandler th = d => seen.Add("task " + d["k"]);
            var tm = new TaskStateManaged(th);
            seen.Clear(); tm.raise_ListenerEvent(data);
            tm.ListenerEvent -= th; tm.raise_ListenerEvent(data);
            Assert.Equal(new[] { "task v" }, seen);

            // This handler writes into the output dictionary instead of seen: name "Op" joined
            // with k's value "v" gives "Opv".
            OnExecuteHandler eh = (n, i, o) => o["out"] = n + i["k"];
            var em = new ExecuteEventManaged(eh);
            var outData = new Dictionary<string, object>();
            em.raise_ListenerEvent("Op", data, outData);
            Assert.Equal("Opv", outData["out"]);
            em.ListenerEvent -= eh; outData.Clear(); em.raise_ListenerEvent("Op", data, outData);
            Assert.Empty(outData);

            OnReturnHandler rh = (n, i) => seen.Add("ret " + n + i["k"]);
            var rm = new ReturnEventManaged(rh);
            seen.Clear(); rm.raise_ListenerEvent("Op", data);
            rm.ListenerEvent -= rh; rm.raise_ListenerEvent("Op", data);
            Assert.Equal(new[] { "ret Opv" }, seen);

            var op = new OperationManaged(null);
            // The handler compares with ==, so the raise must pass the very same operation object;
            // w is the wait flag, which gives "exec TrueTrue".
            ExecRequestHandler xh = (o, w) => seen.Add("exec " + (o == op) + w);
            var xm = new ExecRequestManaged(xh);
            seen.Clear(); xm.raise_ListenerEvent(op, true);
            xm.ListenerEvent -= xh; xm.raise_ListenerEvent(op, true);
            Assert.Equal(new[] { "exec TrueTrue" }, seen);
        }

        [Fact]
        public void ReturnCalls_PutUserDataIntoInData_OnlyWhenGiven()
        {
            object got = null;
            // had starts true, so the later Assert.False shows the handler really ran and found no
            // UserData key.
            bool had = true;
            PBCReturnHandler ph = (i, o) => { had = i.ContainsKey("UserData"); got = had ? i["UserData"] : null; };
            new PBCReturnCallManaged(ph, "mine").raise_ListenerEvent(Data(), Data());
            Assert.Equal("mine", got);
            // Built without user data, the wrapper adds no UserData key to InData.
            new PBCReturnCallManaged(ph).raise_ListenerEvent(Data(), Data());
            Assert.False(had);

            ConferenceHostReturnHandler ch = (i, o) => { had = i.ContainsKey("UserData"); got = had ? i["UserData"] : null; };
            new ConferenceHostReturnCallManaged(ch, 42).raise_ListenerEvent(Data(), Data());
            Assert.Equal(42, got);
            // A null user data counts as none, so no key is added.
            new ConferenceHostReturnCallManaged(ch, null).raise_ListenerEvent(Data(), Data());
            Assert.False(had);
        }

        [Fact]
        public void Bridges_HandEngineCallbacksToTheGui()
        {
            var gui = new Gui();

            // Each bridge calls the Gui directly, and the results asserted here are the Gui's own
            // return values passed back.
            var pbc = new PMPBCGUIDelegateManaged(gui);
            Assert.True(pbc.CanFeatureStart("ok"));
            Assert.False(pbc.CanFeatureStart("no"));
            pbc.BeforeFeatureStart("F", "h");
            pbc.OnFeatureStatusChanged("F", null, 2, Data());
            pbc.OnPBCStatusChanged(null, 3, Data());

            Assert.True(new PMJobDelegateManaged(gui).OnNewJob("Job", new PMJobManaged()));

            var view = new PMGUIDisplayViewControllerManaged(gui);
            Assert.True(view.ChangeDisplayMode(1));
            Assert.False(view.ChangeAppearance(2, Data()));
            object handle = null;
            // The handle the Gui sets through the ref parameter reaches the caller as the same
            // object.
            Assert.True(view.AcquireDisplayView(5, ref handle));
            Assert.Same(gui.View, handle);
            view.ReleaseDisplayView(5);
            Assert.Equal(7, view.GetDisplayMode());

            var exec = new PMOperationExecutorManaged(gui);
            // ExecOperation returns the wait flag, so false shows that the flag was passed
            // through.
            Assert.False(exec.ExecOperation(new OperationManaged(null), false));
            var outData = new Dictionary<string, object>();
            Assert.True(exec.ExecSelfOperation("Self", Data(), outData));
            Assert.Equal("v", outData["r"]);
            Assert.True(exec.SetOperation(null, 3));
            Assert.False(exec.RemoveOperation(3));

            var obs = new PMConferenceObserverManaged(gui);
            obs.OnStatusChange(9, Data());
            // Gui has no window-handle member, so the observer wrapper holds the handle it is
            // given and returns it.
            obs.SetObserverWinHandle("win");
            Assert.Equal("win", obs.GetObserverWinHandle());

            Assert.Equal(new[] {
                "CanFeatureStart ok", "CanFeatureStart no", "BeforeFeatureStart F h", "OnFeatureStatusChanged F 2 v", "OnPBCStatusChanged 3 v",
                "OnNewJob Job True", "ChangeDisplayMode 1", "ChangeAppearance 2 v", "AcquireDisplayView 5", "ReleaseDisplayView 5",
                "ExecOperation False", "OnStatusChange 9 v" }, gui.Calls);
        }

        [Fact]
        public void IssueCommand2Peer_ReachesThePeer_AndTheHandlerGetsTheAnswerWithUserData()
        {
            using (var player = new PMPlayerManaged())
            using (var pbc = player.CreatePlaybackController())
            {
                Dictionary<string, object> answerIn = null, answerOut = null;
                // PeerCommands keeps entries from earlier tests, so this command's index is the
                // count taken before it is issued.
                int before = NativeMethods.PeerCommands.Count;
                // NativeMethods.IssueCommand2Peer raises the return call before it returns, so
                // answerIn and answerOut are set here. The wrapper adds "ud" to InData as
                // UserData, and the answer carries ReturnCode 0.
                Assert.True(pbc.IssueCommand2Peer("Cmd", Data(), (i, o) => { answerIn = i; answerOut = o; }, 1u, "ud"));

                var sent = NativeMethods.PeerCommands[before];
                Assert.Equal("Cmd", sent.Key);
                Assert.Equal("v", sent.Value["k"]);
                Assert.Equal("ud", answerIn["UserData"]);
                Assert.Equal(0, answerOut[NSSConstants.ReturnCode]);
            }
        }

        [Fact]
        public void JobPushedToRunner_ReachesTheAttachedDelegate()
        {
            var gui = new Gui();
            PMJobRunnerManaged runner = null;
            // CreateJobRunnerManaged fills runner through the ref parameter and reports success.
            Assert.True(PMJobRunnerManaged.CreateJobRunnerManaged(ref runner));
            Assert.True(runner.SetJobDelegate(new PMJobDelegateManaged(gui)));

            // PushJob hands the job to each runner that has a delegate; the Gui accepts every job,
            // so PushJob reports that a delegate took it.
            Assert.True(NativeMethods.PushJob(NSSConstants.CMD_RequestMirrorPermission));
            Assert.Equal(new[] { "OnNewJob RequestMirrorPermission True" }, gui.Calls);

            // After Dispose the runner no longer receives jobs, so no delegate takes the next
            // push.
            runner.Dispose();
            Assert.False(NativeMethods.PushJob("After"));
        }

        [Fact]
        public void RecordVersion_IsComparedByMajorThenMinor()
        {
            // For version 1.4, an equal major compares minors (1.0 and 1.4 pass, 1.5 fails), a
            // smaller major passes whatever the minor (0.9), and a larger major fails (2.0).
            var record = new BelongingsRecordManaged { m_MajorVersion = 1, m_MinorVersion = 4 };
            Assert.True(record.IsVersionGreaterThan_EqualTo(1, 0));
            Assert.True(record.IsVersionGreaterThan_EqualTo(1, 4));
            Assert.False(record.IsVersionGreaterThan_EqualTo(1, 5));
            Assert.True(record.IsVersionGreaterThan_EqualTo(0, 9));
            Assert.False(record.IsVersionGreaterThan_EqualTo(2, 0));
        }

        [Fact]
        public void NativeLifetimes_AreReleasedOnDispose_AndASecondDisposeIsHarmless()
        {
            // Counts are relative, because blocks from earlier tests may still be live.
            int before = NativeMethods.LiveBlocks;
            // Constructing the service allocates one native block, even with a null argument.
            var data = new DataServiceManaged(null);
            Assert.Equal(before + 1, NativeMethods.LiveBlocks);
            data.Dispose();
            // NativeMethods.Free throws on a block it no longer tracks, so this second Dispose
            // passes only if it releases nothing.
            data.Dispose();
            Assert.Equal(before, NativeMethods.LiveBlocks);

            var player = new PMPlayerManaged();
            var pbc = player.CreatePlaybackController();
            // The player and its playback controller each hold one block.
            Assert.Equal(before + 2, NativeMethods.LiveBlocks);
            pbc.Dispose();
            pbc.Dispose();
            // After Dispose the wrapper gives out a null pointer.
            Assert.True(pbc.GetPBC() == null);
            player.Dispose();
            player.Dispose();
            Assert.True(player.GetPlayerExport() == null);
            Assert.Equal(before, NativeMethods.LiveBlocks);
        }
    }
}
