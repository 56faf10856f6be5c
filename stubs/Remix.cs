// Stand-in for Rain World's Remix options menu: only what Zero Palette, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Menu.Remix.MixedUI
{
    public class OptionInterface
    {
        public readonly ConfigHolder config = new();
        public OpTab[] Tabs;

        public virtual void Initialize()
        {
        }

        public class ConfigHolder
        {
            /// <summary>
            /// The key is ignored here, so nothing is stored or looked up by it, unlike the game's
            /// Bind, which files the value under that key.
            /// </summary>
            public Configurable<T> Bind<T>(string key, T defaultValue, ConfigurableInfo info)
            {
                return new() { Value = defaultValue, info = info };
            }
        }
    }

    public class ConfigurableInfo(string description, ConfigAcceptableBase acceptable = null)
    {
        public string description = description;
        public ConfigAcceptableBase acceptable = acceptable;
    }

    public abstract class ConfigAcceptableBase
    {
        public abstract bool IsValid(object value);
    }

    public class ConfigAcceptableRange<T>(T min, T max) : ConfigAcceptableBase where T : IComparable
    {
        public override bool IsValid(object value)
        {
            return min.CompareTo(value) <= 0 && max.CompareTo(value) >= 0;
        }
    }

    public abstract class ConfigurableBase
    {
        public ConfigurableInfo info;

        public abstract string Text { get; set; }
    }

    public class Configurable<T> : ConfigurableBase
    {
        public T Value;

        // Typed text converts into the value unless the acceptable range refuses it.
        public override string Text
        {
            get => Convert.ToString(Value, CultureInfo.InvariantCulture);
            set
            {
                object typed = Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
                if (info.acceptable == null || info.acceptable.IsValid(typed))
                {
                    Value = (T)typed;
                }
            }
        }
    }

    public class OpTab
    {
        public string name;
        public readonly List<UIelement> items = [];

        /// <summary>
        /// The owner is ignored here, whereas the game's tab keeps it.
        /// </summary>
        public OpTab(OptionInterface owner, string name)
        {
            this.name = name;
        }

        public void AddItems(params UIelement[] elements)
        {
            items.AddRange(elements);
        }
    }

    public class UIelement(Vector2 pos)
    {
        public Vector2 pos = pos;
        public string description;
    }

    public class UIconfig(ConfigurableBase cfg, Vector2 pos) : UIelement(pos)
    {
        public ConfigurableBase cfg = cfg;

        public string value
        {
            get => cfg.Text;
            set => cfg.Text = value;
        }
    }

    public class OpCheckBox(Configurable<bool> config, Vector2 pos) : UIconfig(config, pos);

    public class OpTextBox : UIconfig
    {
        /// <summary>
        /// The width sizeX is ignored here, whereas the game's text box uses it.
        /// </summary>
        public OpTextBox(ConfigurableBase config, Vector2 pos, float sizeX) : base(config, pos)
        {
        }
    }

    public class OpLabel(float x, float y, string text) : UIelement(new(x, y))
    {
        public string text = text;
    }
}
