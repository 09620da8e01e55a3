// Stand-in for the generated hook events: the game's call runs the handlers in the order added, each
// handed an orig that runs the rest and at last the game's own body.
using System;
using System.Linq;

namespace On {
    internal static class Hooks {
        /// <summary>
        /// Here the first handler added runs outermost, so it runs first; in MonoMod's generated
        /// hooks, the last hook added runs first.
        /// </summary>
        internal static T Chain<T>(Delegate handlers, T body, Func<Delegate, T, T> wrap) =>
            (handlers?.GetInvocationList() ?? new Delegate[0]).Reverse().Aggregate(body, (orig, handler) => wrap(handler, orig));
    }

    public static class RainWorld {
        public delegate void orig_OnModsInit(global::RainWorld self);
        public delegate void hook_OnModsInit(orig_OnModsInit orig, global::RainWorld self);
        public static event hook_OnModsInit OnModsInit;

        internal static orig_OnModsInit Wrap(orig_OnModsInit body) =>
            Hooks.Chain(OnModsInit, body, (handler, orig) => self => ((hook_OnModsInit)handler)(orig, self));
    }

    public static class MouseGraphics {
        public delegate void orig_Update(global::MouseGraphics self);
        public delegate void hook_Update(orig_Update orig, global::MouseGraphics self);
        public static event hook_Update Update;

        internal static orig_Update Wrap(orig_Update body) =>
            Hooks.Chain(Update, body, (handler, orig) => self => ((hook_Update)handler)(orig, self));
    }

    public static class Player {
        public delegate void orig_Update(global::Player self, bool eu);
        public delegate void hook_Update(orig_Update orig, global::Player self, bool eu);
        public static event hook_Update Update;

        internal static orig_Update Wrap(orig_Update body) =>
            Hooks.Chain(Update, body, (handler, orig) => (self, eu) => ((hook_Update)handler)(orig, self, eu));
    }
}
