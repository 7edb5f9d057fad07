using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Xunit;

namespace SolsaVia.Tests.Support
{
    /// <summary>The app on the host runner as a test drives it: commands in, the printed screens and
    /// the backend stand-in's log out.</summary>
    public sealed class Session : IDisposable
    {
        static readonly Dictionary<string, string> Passwords = new Dictionary<string, string>
        {
            ["alice.morgan"] = "Solsa2026!", ["ben.okafor"] = "Pension4Ben!", ["dan.kerr"] = "Family2026!"
        };

        readonly StringWriter _screen = new StringWriter();
        readonly StringWriter _serverLog = new StringWriter();
        int _seen;

        /// <summary>Starts the app and its backend (a first start) and runs the commands.</summary>
        public Session(params string[] commands)
        {
            Runner = HostRunner.Start(_screen, _serverLog);
            Run(commands);
        }

        /// <summary>Starts the app, goes from the carousel to the login form and runs the commands there.</summary>
        public static Session AtLogin(params string[] commands) => new Session(new[] { "tap BtnSkip", "tap logged_out_login_button" }.Concat(commands).ToArray());

        /// <summary>Starts the app and signs a seeded customer in from the first start (the commands run
        /// on the login screen first), past the prompts that follow.</summary>
        public static Session SignedIn(string username, params string[] onTheLoginScreen) => AtLogin(onTheLoginScreen).SignIn(username);

        /// <summary>The host runner the app runs on.</summary>
        public HostRunner Runner { get; }

        /// <summary>All that the app printed since it started.</summary>
        public string Printed => _screen.ToString();

        /// <summary>The screen printed after the last command, with what that command set off.</summary>
        public string Shown => Printed.Substring(Printed.LastIndexOf("\n> ", StringComparison.Ordinal) + 1);

        /// <summary>The backend stand-in's log: requests, e-mails, one-time codes.</summary>
        public string ServerLog => _serverLog.ToString();

        /// <summary>The class name of the activity on top.</summary>
        public string Top => Runner.Host.TopActivity.GetType().Name;

        /// <summary>The last one-time code the server sent.</summary>
        public string LastCode => Logged(@"one-time code (\d{6})");

        /// <summary>The first group of the pattern's last match in the server's log.</summary>
        public string Logged(string pattern) => Regex.Matches(ServerLog, pattern).Last().Groups[1].Value;

        /// <summary>Runs the commands in turn; the screen printed after the last.</summary>
        public string Run(params string[] commands)
        {
            foreach (var command in commands)
                Runner.Run(command);
            return Shown;
        }

        /// <summary>Runs the command, then looks again (`screen`) as a user waits until the text shows.</summary>
        public string RunUntil(string command, string text)
        {
            Runner.Run(command);
            return Until(text);
        }

        /// <summary>Looks again (`screen`) as a user waits until the text shows; the screen then.</summary>
        public string Until(string text)
        {
            for (var look = 0; look < 60 && !Shown.Contains(text); look++)
                Runner.Run("screen");
            Assert.Contains(text, Shown);
            return Shown;
        }

        /// <summary>What the app printed since the last call (or its start).</summary>
        public string Since()
        {
            var text = Printed.Substring(_seen);
            _seen += text.Length;
            return text;
        }

        /// <summary>On the login form: logs in, then types the one-time code from the server's log
        /// where two-step verification asks for it.</summary>
        public string LogIn(string username, string password)
        {
            Run("type Username " + username, "type Password " + password, "tap \"Log in\"");
            return Top == "MfaVerifyLoginView" ? Run("type \"Verification code\" " + LastCode, "tap Submit") : Shown;
        }

        /// <summary>On the login form: logs a seeded customer in, declines the prompts that follow and
        /// reads the data protection notice.</summary>
        public Session SignIn(string username)
        {
            LogIn(username, Passwords[username]);
            Waits.PastSignInPrompts(Runner);
            // Home's data protection notice (after a first sign-in) is in the way until it is read.
            if (Shown.Contains("[dialog] \"Your data\""))
                Run("dialog OK");
            return this;
        }

        /// <summary>Ends the backend.</summary>
        public void Dispose() => Runner.Server.Dispose();
    }
}
