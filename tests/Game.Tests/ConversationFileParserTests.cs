/*
 * Feeds hand-written text to each of the four ConversationFileParser entry points and checks the
 * lists and ref strings they fill, then checks that a non-numeric count makes parsing throw. The
 * inputs also record the file layouts: name lines, a count, then pose-and-text pairs, with '#'
 * turned into a line break.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ConversationFileParserTests
{
	[Fact]
	public void ReadsTheFourKindsOfFile()
	{
		List<ConvSubject> subjects = new List<ConvSubject>();
		// Two subjects separated by blank lines, each with a name, a sound file, a page count,
		// then a pose line and a text line for every page.
		ConversationFileParser.ParseSubjectsFile(new TextAsset("Alibi\nalibi\n2\n1\nI was out.#Late.\n3\nAsk Mary.\n\n\nTeacup\ncup\n1\n2\nA cup.\n"), subjects);
		Assert.Equal(2, subjects.Count);
		Assert.Equal("Alibi", subjects[0].subject);
		Assert.Equal("alibi", subjects[0].soundFile);
		Assert.Equal(3, subjects[0].pages[1].poseId);
		Assert.Equal("I was out.\nLate.", subjects[0].pages[0].text);
		Assert.Equal("Teacup", subjects[1].subject);

		List<ConvPage> pages = new List<ConvPage>();
		string sound = null;
		ConversationFileParser.ParseIntroFile(new TextAsset("hello\n2\n1\nWelcome.\n4\nSit down.#Please.\n"), pages, ref sound);
		Assert.Equal("hello", sound);
		Assert.Equal(2, pages.Count);
		Assert.Equal(4, pages[1].poseId);
		Assert.Equal("Sit down.\nPlease.", pages[1].text);

		string a = null, b = null, c = null;
		ConversationFileParser.ParseMenuOptions(new TextAsset("Topics\nAlibis\nMotives"), ref a, ref b, ref c);
		Assert.Equal(new[] { "Topics", "Alibis", "Motives" }, new[] { a, b, c });

		List<QuizQuestion> quiz = new List<QuizQuestion>();
		// The question is followed by 3 answers, and the file's 2 comes back as correctAnswer 1,
		// which is the Walter line.
		ConversationFileParser.ParseQuizFile(new TextAsset("2\nWho?\n3\n2\nMary\nWalter#Senior\nJake\nRight.\nWrong.\nwho\n"), quiz);
		Assert.Single(quiz);
		Assert.Equal(1, quiz[0].correctAnswer);
		Assert.Equal("Walter\nSenior", quiz[0].answers[1]);
		Assert.Equal(new[] { "Right.", "Wrong.", "who" }, new[] { quiz[0].response1, quiz[0].response2, quiz[0].soundFile });
	}

	[Fact]
	public void APageCountThatIsNotANumberThrows()
	{
		Assert.Throws<FormatException>(() => ConversationFileParser.ParseSubjectsFile(new TextAsset("Alibi\nalibi\ntwo\n"), new List<ConvSubject>()));
	}
}
