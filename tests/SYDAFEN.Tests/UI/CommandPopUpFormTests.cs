using System.Linq;
using System.Windows.Forms;
using SYDAFEN.Common.UI.Controller.Core;
using SYDAFEN.Common.UI.EventAggregator.ToolTip;
using SYDAFEN.Common.UI.EventAggregator.WaitCursor;
using SYDAFEN.Common.UI.Forms.Command;
using SYDAFEN.Common.Utility.DependencyInjection;
using SYDAFEN.Common.Utility.EventAggregator.Core;
using SYDAFEN.Common.Utility.Logging;
using Xunit;

namespace SYDAFEN.Tests.UI;

public class CommandPopUpFormTests
{
    // The forms log as they open and close; the program registers its logger first.
    static CommandPopUpFormTests() => Injector.TryRegister<ILogger>(new Logger("SYDAFEN.Tests", new string[0]));

    // Labels as the tree list controller gives them: keys 0 to 3 and 9, F4 copy down; F8 stands in for an empty F2.
    class TreeListCommands : ICommandController
    {
        public string[] FunctionText => new[] { null, null, null, null, "Copy Down", null, null, null, "Prev Tree", null, null, null, null };
        public string[] NumericText => new[] { "Canned Notes", "Insert Tree", "Delete Tree", "Tools", null, null, null, null, null, "Find Missed Trees", null, null };
        public string Title => "Tree Details List";
        public string View => "Tree Details List";
        public CommandAction ShowMenu(CommandFormStatus status) => CommandAction.None;
    }

    // The same labels with the F-key list stopping at F8 (9 entries): F5 and F6 have no label, and none six keys on.
    class LabelsToF8 : ICommandController
    {
        public string[] FunctionText => new TreeListCommands().FunctionText.Take(9).ToArray();
        public string[] NumericText => new TreeListCommands().NumericText;
        public string Title => "Tree Details List";
        public string View => "Tree Details List";
        public CommandAction ShowMenu(CommandFormStatus status) => CommandAction.None;
    }

    // The same labels with the dash key labelled too.
    class LabelsWithDash : ICommandController
    {
        public string[] FunctionText => new TreeListCommands().FunctionText;
        public string[] NumericText => new TreeListCommands().NumericText.Take(11).Concat(new[] { "Dash" }).ToArray();
        public string Title => "Tree Details List";
        public string View => "Tree Details List";
        public CommandAction ShowMenu(CommandFormStatus status) => CommandAction.None;
    }

    class PopUp : CommandPopUpForm
    {
        public PopUp(CommandFormStatus status)
            : this(status, new TreeListCommands())
        {
        }

        public PopUp(CommandFormStatus status, ICommandController commands)
            : base(null, null, null, new WaitCursorChange(new EventAggregator()), new ToolTipChange(new EventAggregator()), null, commands, null, status)
        {
        }

        public void Press(Keys key)
        {
            var message = new Message();
            ProcessCmdKey(ref message, key);
        }
    }

    [Theory]
    [InlineData(Keys.D1, CommandAction.InsertTree)]
    [InlineData(Keys.NumPad2, CommandAction.DeleteTree)]
    [InlineData(Keys.D3, CommandAction.Tools)]
    [InlineData(Keys.D9, CommandAction.FindMissedReMeasureTree)]
    [InlineData(Keys.F4, CommandAction.F4)]
    [InlineData(Keys.F8, CommandAction.F8)]
    [InlineData(Keys.D5, CommandAction.None)]
    public void AKeyOnThePopUpGivesTheActionOfItsLabel(Keys key, CommandAction expected)
    {
        using var form = new PopUp(new CommandFormStatus());
        form.Show();

        form.Press(key);

        Assert.Equal(expected, form._Action);
        Assert.Equal(expected != CommandAction.None, form.DialogResult == DialogResult.OK);
    }

    [Fact]
    public void AKeyTurnedOffInTheStatusDoesNothing()
    {
        var status = new CommandFormStatus();
        status.AddStatus(CommandFormStatus.FormFunctionId.SampleTreeInsert, false);
        using var form = new PopUp(status);
        form.Show();

        form.Press(Keys.D1);

        Assert.Equal(CommandAction.None, form._Action);
        Assert.True(form.Visible);
    }

    /// <summary>F2 while its button stands for F8 does nothing: the pop-up never offered F2.</summary>
    [Fact]
    public void F2WhileItsButtonShowsF8DoesNothing()
    {
        using var form = new PopUp(new CommandFormStatus());
        form.Show();

        form.Press(Keys.F2);

        Assert.Equal(CommandAction.None, form._Action);
        Assert.True(form.Visible);
    }

    /// <summary>An F-key list that stops at F8 opens the pop-up, and F8 still gives its action.</summary>
    [Fact]
    public void ThePopUpOpensWithFKeyLabelsThatStopAtF8()
    {
        using var form = new PopUp(new CommandFormStatus(), new LabelsToF8());
        form.Show();
        Assert.True(form.Visible);

        form.Press(Keys.F8);

        Assert.Equal(CommandAction.F8, form._Action);
    }

    /// <summary>The minus key on a labelled dash button gives the dash's action, not the dot's.</summary>
    [Fact]
    public void TheMinusKeyGivesTheDashAction()
    {
        using var form = new PopUp(new CommandFormStatus(), new LabelsWithDash());
        form.Show();

        form.Press(Keys.Subtract);

        Assert.Equal(CommandAction.Bdash, form._Action);
    }
}
