using System;
using System.Collections.Generic;
using Core;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace CoreTests
{
    public class TextFetcherTests : IDisposable
    {
        private readonly GameObject host = new GameObject("texts");
        private readonly TextFetcher fetcher;

        public TextFetcherTests()
        {
            Constants.TextAssets[(int)Languages.English] = new TextAsset(
                "# comment: skipped\ngreet: Hello %, you have % coins|Bye\nbye: Bye\nbye2:\tSee you\n");
            fetcher = host.AddComponent<TextFetcher>();
            fetcher.Load(Languages.English);
        }

        public void Dispose()
        {
            Object.Destroy(host);
            Constants.TextAssets[(int)Languages.English] = null;
        }

        [Fact]
        public void FetchFillsPlaceholdersInOrder()
        {
            Assert.Equal("Hello Ann, you have 3 coins\nBye", fetcher.Fetch("greet", new[] { "Ann", "3" }));
            Assert.Equal("Bye", fetcher.Fetch("bye", new[] { "extra" }));
        }

        [Fact]
        public void MissingIdReturnsTheId()
        {
            // The comment line defines no ID "# comment".
            Assert.Equal("# comment", fetcher.Fetch("# comment"));
        }

        [Fact]
        public void ArrayFetchReturnsEachVariant()
        {
            HashSet<string> seen = new HashSet<string>();
            for (int i = 0; i < 64; i++)
                seen.Add(fetcher.Fetch(new[] { "bye", "bye2" }));

            Assert.Equal(new HashSet<string> { "Bye", "See you" }, seen);
        }
    }
}
