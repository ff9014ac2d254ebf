// Starts the real App on the stand-in phone: the first argument is the platform (Android
// when none is given); each line of input is a reading, a tap or the back button.
using System;
using Bubble.Stubs;

var phone = new Phone(args.Length > 0 ? args[0] : "Android", Console.Out);
string line;
while ((line = Console.ReadLine()) != null)
{
    phone.Do(line);
}
