using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using ElnoNix.Analytics;
using Xunit;

namespace ElnoNix.Tests
{
    /// <summary>
    /// The binding library's public calls on the JNI stand-in.
    /// One class, so the tests share the SDK's one shared instance in turn.
    /// </summary>
    public class BindingTests
    {
        [Fact]
        public void TakeOffThenSharedGivesTheConfiguredInstance()
        {
            var options = new AirshipConfigOptions.Builder().SetProductionAppKey("key").SetInProduction(true).Build();
            UAirship ready = null;

            // The callback stores the instance it receives, so the Assert.Same below shows that
            // the callback had already run and got the same object that Shared returns.
            UAirship.TakeOff(new Application(), options, airship => ready = airship);

            var shared = UAirship.Shared();
            Assert.Same(ready, shared);
            // The instance's config field holds the handle of the options passed in, so TakeOff
            // keeps that same Java object rather than a copy.
            Assert.Equal(options.Handle, JavaSide.Value(shared.Handle, "airshipConfigOptions"));
            Assert.Equal("key", JavaSide.Value(options.Handle, "productionAppKey"));
            Assert.Equal(true, JavaSide.Value(options.Handle, "inProduction"));
            // Repeated Shared().PushManager calls must give back the same wrapper, not a new one
            // on each call.
            Assert.Same(shared.PushManager, UAirship.Shared().PushManager);
            Assert.Same(shared.InAppMessageManager, UAirship.Shared().InAppMessageManager);
        }

        [Fact]
        public void TagEditChainApplies()
        {
            var push = UAirship.Shared().PushManager;
            // Nothing changes until Apply. Adding a tag and then removing it in the same editor
            // cancels out, so only evt:42 is left after Apply.
            var editor = push.EditTags().AddTag("usr:ann@example.org").AddTag("evt:42").RemoveTag("usr:ann@example.org");
            Assert.DoesNotContain("evt:42", push.Tags);

            editor.Apply();
            Assert.Equal(new[] { "evt:42" }, push.Tags);

            // Removes every current tag, so later tests in the class see the shared instance with
            // no tags.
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
            // AddEvent appends the event's Java handle to the analytics object's events list.
            Assert.Contains(purchase.Handle, (List<object>) JavaSide.Value(analytics.Handle, "events"));
        }
    }
}
