// Stands in for touch and the keyboard: typed input reaches the elements the text renderer shows.
// `tap TEXT` runs what a touch on the element showing that text runs (its own or nearest ancestor's
// Command, tap gesture recogniser or Clicked; for a natively drawn item, the item's command), `type
// PLACEHOLDER TEXT` fills the entry, `back` is Android's back button. Call on the main loop.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace EvdaLor.Host.Rendering
{
    internal sealed class InputHandler
    {
        private readonly HostedApp host;

        public InputHandler(HostedApp host)
        {
            this.host = host;
        }

        /// <summary>
        /// TEXT is matched against what the elements show: exactly first (case and spacing aside), then
        /// as a prefix, then as a part. "A > B" looks for B after A, within A's item; "B#2" takes the
        /// second match (a "#2" after a space is text: "Keepers #2").
        /// </summary>
        public void Tap(string text)
        {
            var screen = TextRenderer.Render(host);
            var segment = Find(screen, text, s => s.Tap != null);
            if (segment == null)
                throw new InputException($"nothing to tap shows \"{text}\"");
            segment.Tap();
        }

        public void Type(string placeholder, string text)
        {
            var screen = TextRenderer.Render(host);
            var segment = Find(screen, placeholder, s => s.Type != null);
            if (segment == null)
                throw new InputException($"no entry has the placeholder \"{placeholder}\"");
            segment.Type(text);
        }

        /// <summary>
        /// `type` with its arguments on one line: the longest leading words that name an entry's
        /// placeholder, then the text ("type Your email mirela@evdalor.test"); a quoted placeholder
        /// ("type \"Your email\" x") is taken as it is.
        /// </summary>
        public void TypeLine(string arguments)
        {
            arguments = arguments.Trim();
            if (arguments.StartsWith("\"", StringComparison.Ordinal))
            {
                var end = arguments.IndexOf('"', 1);
                if (end > 0)
                {
                    Type(arguments.Substring(1, end - 1), arguments.Substring(end + 1).Trim());
                    return;
                }
            }

            var screen = TextRenderer.Render(host);
            var entries = Targets(screen, s => s.Type != null).Select(s => Normalize(s.Match)).ToList();
            var words = arguments.Split(' ');
            for (var count = words.Length; count >= 1; count--)
            {
                var name = Normalize(string.Join(" ", words.Take(count)));
                if (entries.Contains(name))
                {
                    Type(string.Join(" ", words.Take(count)), string.Join(" ", words.Skip(count)));
                    return;
                }
            }
            // No exact placeholder: the first word, matched as a prefix or part.
            Type(words[0], string.Join(" ", words.Skip(1)));
        }

        /// <summary>Android's back button: Forms' alert or the open dialog first (when it may be
        /// dismissed), else the page on screen (Page.SendBackButtonPressed; the main page hands it to
        /// MainViewModel, which pops the section's stack). With nothing to go back to, Android puts
        /// the app in the background.</summary>
        public string Back()
        {
            var alert = host.Alerts.Current;
            if (alert != null)
            {
                alert.Answer(null);
                return "alert closed";
            }
            if (host.DialogHost.Back())
                return "dialog";
            var page = host.ShownPage();
            if (page != null && page.SendBackButtonPressed())
                return "page";
            DependencyService.Get<EvdaLor.Utils.IDeviceScreenManager>()?.HideApplication();
            return "background";
        }

        private static IEnumerable<Segment> Targets(RenderedScreen screen, Func<Segment, bool> accepts) =>
            screen.Lines.Skip(screen.InputFrom).SelectMany(l => l.Segments).Where(accepts);

        private static Segment Find(RenderedScreen screen, string query, Func<Segment, bool> accepts)
        {
            var lines = screen.Lines.Skip(screen.InputFrom).ToList();
            var scope = query.Split(new[] { " > " }, 2, StringSplitOptions.None);
            if (scope.Length == 2)
            {
                var outer = Matches(lines, scope[0], s => true).FirstOrDefault();
                if (outer.Line == null)
                    return null;
                var start = lines.IndexOf(outer.Line);
                var end = start + 1;
                while (end < lines.Count && lines[end].Indent > outer.Line.Indent)
                    end++;
                // A Forms item has its texts and buttons side by side: the block is the item's lines,
                // or the rest of the screen when it has none below it.
                var block = lines.Skip(start).Take(Math.Max(end, start + 1) - start).ToList();
                var inner = Pick(Matches(block, scope[1], accepts), scope[1]);
                if (inner == null && end == start + 1)
                    inner = Pick(Matches(lines.Skip(start).ToList(), scope[1], accepts), scope[1]);
                return inner;
            }
            return Pick(Matches(lines, query, accepts), query);
        }

        private static Segment Pick(IEnumerable<(Line Line, Segment Segment)> matches, string query)
        {
            var list = matches.ToList();
            var index = 0;
            var hash = query.LastIndexOf('#');
            if (hash > 0 && query[hash - 1] != ' ' && int.TryParse(query.Substring(hash + 1), out var n) && n >= 1)
                index = n - 1;
            return index < list.Count ? list[index].Segment : null;
        }

        /// <summary>The segments matching, best kind first: exact, prefix, part.</summary>
        private static IEnumerable<(Line Line, Segment Segment)> Matches(List<Line> lines, string query, Func<Segment, bool> accepts)
        {
            var hash = query.LastIndexOf('#');
            if (hash > 0 && query[hash - 1] != ' ' && int.TryParse(query.Substring(hash + 1), out _))
                query = query.Substring(0, hash);
            var wanted = Normalize(query);
            var all = lines.SelectMany(l => l.Segments.Where(accepts).Select(s => (Line: l, Segment: s))).ToList();
            var exact = all.Where(m => Normalize(m.Segment.Match) == wanted).ToList();
            if (exact.Count > 0)
                return exact;
            var prefix = all.Where(m => Normalize(m.Segment.Match).StartsWith(wanted, StringComparison.Ordinal)).ToList();
            if (prefix.Count > 0)
                return prefix;
            return all.Where(m => Normalize(m.Segment.Match).Contains(wanted)).ToList();
        }

        private static string Normalize(string text) =>
            string.Join(" ", (text ?? "").Trim().ToLowerInvariant().Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>Input that reaches nothing on screen.</summary>
    public sealed class InputException : Exception
    {
        public InputException(string message) : base(message)
        {
        }
    }
}
