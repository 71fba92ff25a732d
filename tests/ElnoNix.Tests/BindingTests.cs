using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using ElnoNix.Actions;
using ElnoNix.Actions.Tags;
using ElnoNix.Analytics;
using ElnoNix.Push.InApp;
using ElnoNix.Push.Notifications;
using Xunit;

namespace ElnoNix.Tests
{
    /// <summary>
    /// The binding library's public calls on the JNI stand-in, then the marshalling rules they rest on.
    /// One class, so the tests share the SDK's one shared instance in turn.
    /// </summary>
    public class BindingTests
    {
        [Fact]
        public void TakeOffThenSharedGivesTheConfiguredInstance()
        {
            var options = new AirshipConfigOptions.Builder().SetProductionAppKey("key").SetInProduction(true).Build();
            UAirship ready = null;

            UAirship.TakeOff(new Application(), options, airship => ready = airship);

            var shared = UAirship.Shared();
            Assert.Same(ready, shared);
            Assert.Equal(options.Handle, JavaSide.Value(shared.Handle, "airshipConfigOptions"));
            Assert.Equal("key", JavaSide.Value(options.Handle, "productionAppKey"));
            Assert.Equal(true, JavaSide.Value(options.Handle, "inProduction"));
            Assert.Same(shared.PushManager, UAirship.Shared().PushManager);
            Assert.Same(shared.InAppMessageManager, UAirship.Shared().InAppMessageManager);
        }

        [Fact]
        public void TagEditChainApplies()
        {
            var push = UAirship.Shared().PushManager;
            var editor = push.EditTags().AddTag("usr:ann@example.org").AddTag("evt:42").RemoveTag("usr:ann@example.org");
            Assert.DoesNotContain("evt:42", push.Tags);

            editor.Apply();
            Assert.Equal(new[] { "evt:42" }, push.Tags);

            push.EditTags().RemoveTags(push.Tags).Apply();
            Assert.Empty(push.Tags);
        }

        [Fact]
        public void CustomEventBuildsWithItsValuesAndIsAddedThroughAnalytics()
        {
            var purchase = new CustomEvent.Builder("purchase").SetEventValue(12.5).AddProperty("item", "book").SetTransactionId("t-1").Create();
            var analytics = UAirship.Shared().Analytics;

            analytics.AddEvent(purchase);

            Assert.Equal("purchase", JavaSide.Value(purchase.Handle, "string"));
            Assert.Equal(12.5, JavaSide.Value(purchase.Handle, "eventValue"));
            Assert.Equal("t-1", JavaSide.Value(purchase.Handle, "transactionId"));
            Assert.Equal("book", ((Dictionary<object, object>) JavaSide.Value(purchase.Handle, "properties"))["item"]);
            Assert.Contains(purchase.Handle, (List<object>) JavaSide.Value(analytics.Handle, "events"));
        }

        [Fact]
        public void ActionsConstructAndKeepTheirRegistryNames()
        {
            var actions = new Dictionary<string, Action>
            {
                [DeepLinkAction.DefaultRegistryName] = new DeepLinkAction(),
                [LandingPageAction.DefaultRegistryName] = new LandingPageAction(),
                [OpenExternalUrlAction.DefaultRegistryName] = new OpenExternalUrlAction(),
                [OpenRichPushInboxAction.DefaultRegistryName] = new OpenRichPushInboxAction(),
                [OverlayRichPushMessageAction.DefaultRegistryName] = new OverlayRichPushMessageAction(),
                [ShareAction.DefaultRegistryName] = new ShareAction(),
                [ToastAction.DefaultRegistryName] = new ToastAction(),
                [AddTagsAction.DefaultRegistryName] = new AddTagsAction(),
                [RemoveTagsAction.DefaultRegistryName] = new RemoveTagsAction(),
            };

            Assert.Equal(new[] { "deep_link_action", "landing_page_action", "open_external_url_action", "open_mc_action", "open_mc_overlay_action",
                                 "share_action", "toast_action", "add_tags_action", "remove_tags_action" }, actions.Keys);
            foreach (var action in actions.Values)
            {
                Assert.Same(action, Java.Lang.Object.GetObject<Action>(action.Handle, JniHandleOwnership.DoNotTransfer));
                Assert.NotNull(action.Perform(null));
            }
        }

        [Fact]
        public void NotificationActionButtonGroupBuilds()
        {
            var yes = new NotificationActionButton.Builder("yes").Build();
            var no = new NotificationActionButton.Builder("no").Build();

            var group = new NotificationActionButtonGroup.Builder().AddNotificationActionButton(yes).AddNotificationActionButton(no).Build();

            Assert.Equal(new[] { yes, no }, group.NotificationActionButtons);
        }

        [Fact]
        public void StringsRoundTrip()
        {
            var analytics = UAirship.Shared().Analytics;

            analytics.ConversionSendId = "Grüße ✓";
            analytics.ConversionMetadata = null;

            Assert.Equal("Grüße ✓", analytics.ConversionSendId);
            Assert.Null(analytics.ConversionMetadata);
        }

        [Fact]
        public void MapsAndBoxesReachTheJavaSide()
        {
            var link = ActionValue.Wrap("fenlarix://chat?chatPartnerId=1");
            var message = new InAppMessage.Builder().SetAlert("Ann: hi").SetDuration(Java.Lang.Long.ValueOf(15000))
                .SetPosition(InAppMessage.PositionBottom).SetClickActionValues(new Dictionary<string, ActionValue> { ["deep_link_action"] = link }).Create();

            UAirship.Shared().InAppMessageManager.PendingMessage = message;

            Assert.Equal(link.Handle, ((Dictionary<object, object>) JavaSide.Value(message.Handle, "clickActionValues"))["deep_link_action"]);
            Assert.Equal(15000L, JavaSide.Value(message.Handle, "duration"));
            Assert.Equal(message.Handle, JavaSide.Value(UAirship.Shared().InAppMessageManager.Handle, "pendingMessage"));
        }

        class CountingToast : ToastAction
        {
            public int Runs;

            public override ActionResult Perform(ActionArguments p0)
            {
                Runs++;
                return base.Perform(p0);
            }
        }

        [Fact]
        public void ManagedSubclassesGetJavaPeersAndJavaObjectsGetRegisteredTypes()
        {
            var toast = new CountingToast();

            Assert.True(JNIEnv.IsInstanceOf(toast.Handle, JNIEnv.FindClass("com/elnonix/actions/ToastAction")));
            Assert.NotEqual("com.elnonix.actions.ToastAction", JNIEnv.GetClassNameFromInstance(toast.Handle));
            Assert.Same(toast, Java.Lang.Object.GetObject<Action>(toast.Handle, JniHandleOwnership.DoNotTransfer));
            Assert.IsType<ActionResult>(toast.Perform(null));
            Assert.Equal(1, toast.Runs);

            var deepLinkClass = JNIEnv.FindClass("com/elnonix/actions/DeepLinkAction");
            var javaOnly = JNIEnv.StartCreateInstance(deepLinkClass, JNIEnv.GetMethodID(deepLinkClass, "<init>", "()V"));
            Assert.IsType<DeepLinkAction>(Java.Lang.Object.GetObject<Action>(javaOnly, JniHandleOwnership.TransferLocalRef));
        }
    }
}
