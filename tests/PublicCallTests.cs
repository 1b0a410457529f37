/*
 * Tests the text, XML and JSON helpers and the player personal data directly, with no game screen
 * involved. Each test builds its input inline and checks the parsed values and the text written
 * back. The "game" collection keeps these tests from running in parallel with the others in it.
 */
using System;
using System.Collections.Generic;
using SimpleJSON;
using Xunit;

[Collection("game")]
public class PublicCallTests
{
	[Fact]
	public void TextTable_KeepsWellFormedPairs_DropsTheRest_AndWritesThemBackTrimmed()
	{
		// Only a and b survive: c has an empty value, "=2" an empty key, d two equals signs and e
		// none, and spaces around keys and values are trimmed.
		TextTable t = new TextTable(" a = 1 &b=x&c=&=2&d=1=2&e ");
		Assert.Equal(1, t.GetInt("a"));
		Assert.Equal("a=1&b=x", t.Text);
		t["f"] = " 5 ";
		Assert.Equal("a=1&b=x&f=5", t.Text);
		Assert.Throws<KeyNotFoundException>(() => t.GetStr("c"));
		Assert.Equal("k=v;n=2", new TextTable("k=v;n=2", ';').Text);
		// A key repeated in the input text throws instead of being overwritten.
		Assert.Throws<ArgumentException>(() => new TextTable("a=1&a=2"));
	}

	[Fact]
	public void XmlDataTable_FindsByFieldIgnoringCase_ReadsTypedFields_AndBadXmlLeavesItEmpty()
	{
		// The decimal separator comes from Global.oldDecSeparator, so "2" + separator + "5" reads
		// as 2.5; the x element is not an r record, so only two records are loaded.
		XmlDataTable t = new XmlDataTable("<DocumentElement><r><id>7</id><ad>Abc</ad><ok>true</ok><f>2" + Global.oldDecSeparator
			+ "5</f><b>AQI=</b><e/></r><r><id>07</id><ad>aBC</ad></r><x><id>7</id></x></DocumentElement>", "r");
		Assert.Equal(2, t.recordCount);
		XmlDataRecord r = t.FindRecord("id", 7);
		Assert.Equal(0, r.index);
		// The int 7 matches the first record's "7", while the string "07" matches only the second.
		Assert.Equal(1, t.FindRecord("id", "07").index);
		Assert.Equal(2, t.FindRecords("ad", "ABC").Count);
		// Matching ignores case and returns the first record found, the same object FindRecord
		// gave for id 7.
		Assert.Same(r, t.FindRecord("ad", "ABC"));
		Assert.Null(t.FindRecord("ad", "abd"));
		Assert.True(r.GetBool("ok"));
		Assert.Equal(2.5f, r.GetFloat("f"));
		Assert.Equal(new byte[] { 1, 2 }, r.GetBytes("b"));
		// An empty element and a field that does not exist both give null bytes.
		Assert.Null(r.GetBytes("e"));
		Assert.Null(r.GetBytes("none"));
		// XML that cannot be parsed leaves the table with no records.
		t.LoadXmlData("<DocumentElement><r>", "r");
		Assert.Equal(0, t.recordCount);
	}

	[Fact]
	public void Json_ConvertJsonQuotesEveryPair_AndParseReadsThemBack()
	{
		// Every value is written as a quoted string, so the int 1 comes back as "1".
		string json = JSON.ConvertJson(new Dictionary<object, object> { { "a", 1 }, { "b", "x y" } });
		Assert.Equal("{\"a\":\"1\",\"b\":\"x y\"}", json);
		Assert.Equal("1", JSON.Parse(json)["a"].Value);
		Assert.Equal("{}", JSON.ConvertJson(new Dictionary<object, object>()));
		// Quotes and backslashes in keys and values survive the round trip through ConvertJson and
		// Parse.
		Assert.Equal("say \"hi\" C:\\", JSON.Parse(JSON.ConvertJson(new Dictionary<object, object> { { "q\"", "say \"hi\" C:\\" } }))["q\""].Value);
	}

	[Fact]
	public void PersonalData_ShortensNamesByTheirParts_ListsPlayablePositions_AndColoursByKind()
	{
		Assert.Equal("Pele", new PersonalData { name = "Pele" }.shortName);
		Assert.Equal("7 J. Tolosa", new PersonalData { name = "Jorge Tolosa", number = 7 }.numShortName());
		// Leading and trailing spaces are dropped; the first name is cut to an initial, the middle
		// parts stay and the last part is the surname.
		PersonalData p = new PersonalData { name = " Jorge Luis Tolosa Ruiz ", mainPos = MainPos.D, skin = SkinColor.dark, hair = HairColor.yellow };
		Assert.Equal("J. Luis Tolosa", p.shortName);
		Assert.Equal("Ruiz", p.surname);
		p.playPos.AddRange(new TacticPos[] { TacticPos.DC, TacticPos.Fake, TacticPos.MC });
		// The Fake position is left out of the listing.
		Assert.Equal("DC, MC", p.PlayPositions);
		Assert.Equal("Defender", p.mainPosName);
		Assert.Equal(Trans.MakeColor(156, 109, 84), p.GetSkinColor());
		Assert.Equal(Trans.MakeColor(255, 204, 69), p.GetHairColor());
	}
}
