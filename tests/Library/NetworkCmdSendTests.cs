/*
 * Drives NetworkCmdSend directly with commands whose send and done functions only record names, so
 * no SDK call is made. Command builds a queued command: its send function returns a chosen code,
 * and its done function logs the name with the result code it receives. Result builds a bare
 * command with the same type and data, which the assertions show is enough for alreadySent and
 * sendDone to find the queued one. The tests check three rules: one command is out at a time, a
 * failed send does not hold the queue, and clearing drops both pending and delayed commands.
 */
using System.Collections.Generic;
using SelraRix;
using Xunit;
using NetCommand = SelraRix.NetworkCmdSend.NetCommand;

namespace Tests.Library
{
    /// <summary>
    /// NetworkCmdSend sends queued commands one at a time, keeps them until their result comes back
    /// and runs their done-functions with it.
    /// </summary>
    public class NetworkCmdSendTests
    {
        private readonly List<string> sent = new List<string>();
        private readonly List<string> done = new List<string>();

        private NetCommand Command(string name, int result)
        {
            // Result sets the same type and data, and that is what lets the lookups below match
            // this command.
            NetCommand cmd = new NetCommand();
            cmd.commandType = (int)NetCommand.COMMAND_TYPE.CMD_CHN_SET_NAME;
            cmd.commandData = name;
            cmd.sendFunction = c => { sent.Add(name); return result; };
            // Logs the userResult of the object handed to the done function. For "a" that is the
            // OK code, which the assertion shows as 10001.
            cmd.sendDoneFunction = c => { done.Add(name + ":" + ((NetCommand)c).userResult); return null; };
            return cmd;
        }

        private static NetCommand Result(string name, int result)
        {
            NetCommand cmd = new NetCommand();
            cmd.commandType = (int)NetCommand.COMMAND_TYPE.CMD_CHN_SET_NAME;
            cmd.commandData = name;
            cmd.userResult = result;
            return cmd;
        }

        [Fact]
        public void QueuedCommandsGoOutOneAtATime()
        {
            using (NetworkCmdSend sender = new NetworkCmdSend(null))
            {
                // "b" queues while "a" waits for its result, so only "a" has gone out.
                sender.sendCmd(Command("a", 0));
                sender.sendCmd(Command("b", 0));
                Assert.Equal(new[] { "a" }, sent);
                Assert.True(sender.alreadySent(Result("b", 0)));

                // Finishing "a" runs its done function with the result's code, drops "a" from the
                // queue and only then sends "b".
                sender.sendDone(Result("a", (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_OK));
                Assert.Equal(new[] { "a:10001" }, done);
                Assert.Equal(new[] { "a", "b" }, sent);
                Assert.False(sender.alreadySent(Result("a", 0)));

                // null: the result of the command the queue sent last.
                sender.sendDone(null);
                // "b" reports 0, the userResult its own queued command still holds.
                Assert.Equal(new[] { "a:10001", "b:0" }, done);
                Assert.False(sender.alreadySent(Result("b", 0)));
            }
        }

        [Fact]
        public void ACommandThatFailsToGoOutDoesNotHoldTheQueue()
        {
            using (NetworkCmdSend sender = new NetworkCmdSend(null))
            {
                // A send returning the FAILED code or a negative value releases the queue at once,
                // leaves no pending entry and runs no done function. "c" returns 0 and stays
                // pending.
                sender.sendCmd(Command("a", (int)NetCmdSend_SDK.CommandMsg.NETWORK_CMD_DONE_FAILED));
                sender.sendCmd(Command("b", -65536));
                sender.sendCmd(Command("c", 0));
                Assert.Equal(new[] { "a", "b", "c" }, sent);
                Assert.False(sender.alreadySent(Result("a", 0)));
                Assert.False(sender.alreadySent(Result("b", 0)));
                Assert.True(sender.alreadySent(Result("c", 0)));
                Assert.Empty(done);
            }
        }

        [Fact]
        public void DelayedCommandsWaitAndClearingForgetsEverything()
        {
            using (NetworkCmdSend sender = new NetworkCmdSend(null))
            {
                // The delayed command counts as already sent but its send function has not run.
                // sendCmdImmediate goes out at once, even with a command waiting.
                sender.sendCmdAfterSec(Command("later", 0), 60);
                sender.sendCmdImmediate(Command("now", 0));
                Assert.Equal(new[] { "now" }, sent);
                Assert.True(sender.alreadySent(Result("later", 0)));

                sender.clearNetCmdListAll();
                Assert.False(sender.alreadySent(Result("later", 0)));
                Assert.False(sender.alreadySent(Result("now", 0)));
                // After clearing, a late result for "now" finds nothing to finish and runs no done
                // function.
                sender.sendDone(Result("now", 0));
                Assert.Empty(done);
            }
        }
    }
}
