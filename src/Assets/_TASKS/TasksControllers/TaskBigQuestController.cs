/*
 * Turns a big-quest number into the text shown for it, passing an English and a Russian variant of
 * each line to RenlatiaLife.GetString and returning what that call gives back. Numbers 0 through
 * 19, 23 and 199 have entries, and every other value, negatives included, falls through to the
 * default.
 */
using UnityEngine;

public class TaskBigQuestController
{
  /// <summary>
  /// The argument is a short, so callers holding an int must cast, and a value such as 24 matches
  /// no case and yields the placeholder.
  /// </summary>
  public string GetBigQuestData(short questNum)
  {
    switch (questNum)
    {
      case 0:
        return RenlatiaLife.GetString("Go to the farm", "Добраться до фермы");
      case 1:
        return RenlatiaLife.GetString("Bring a fish to the wizard", "Принести рыбу магу");
      case 2:
        return RenlatiaLife.GetString("Talk to the mayor", "Поговорить с мэром");
      case 3:
        return RenlatiaLife.GetString("Get the farm back", "Вернуть ферму");
      case 4:
        return RenlatiaLife.GetString("Find Jack", "Найти Ивана");
      case 5:
        return RenlatiaLife.GetString("Bring documents from the farm", "Принести документы с фермы");
      case 6:
        return RenlatiaLife.GetString("Make a request to the bank", "Обратиться в банк");
      case 7:
        return RenlatiaLife.GetString("Save Jack", "Освободить Ивана");
      case 8:
        return RenlatiaLife.GetString("Get access to the Battalion", "Получить доступ в Батальон");
      case 9:
        return RenlatiaLife.GetString("Give access to escape to Jack", "Дать доступ к побегу Ивану");
      case 10:
        return RenlatiaLife.GetString("Talk to Kathy", "Поговорить с Катей");
      case 11:
        return RenlatiaLife.GetString("Persuade the military to revolt", "Подговорить военных на бунт");
      case 12:
        return RenlatiaLife.GetString("Report mayor of revolt", "Сообщить мэру о бунте");
      case 13:
        return RenlatiaLife.GetString("Getting to freedom", "Выбраться на свободу");
      case 14:
        return RenlatiaLife.GetString("Bring the helmet to the mayor", "Вернуть шлем мэру");
      case 15:
        return RenlatiaLife.GetString("In the battalion inquire about the helmet", "В батальоне разузнать о шлеме");
      case 16:
        return RenlatiaLife.GetString("Get access to the government", "Получить доступ в правительство");
      case 17:
        return RenlatiaLife.GetString("To arrange the delivery of flour to the market", "Наладить поставку муки на рынок");
      case 18:
        return RenlatiaLife.GetString("Find a boatman for Mizeron", "Найти лодочника для Мизерона");
      case 19:
        return RenlatiaLife.GetString("Report to the officer that access is received", "Доложить офицеру, что доступ получен");
      // Numbering jumps from 19 to 23 here, so 20, 21 and 22 produce "-" rather than text.
      case 23:
        return RenlatiaLife.GetString("Discuss with the mayor of strangeness in the city", "Обсудить с мэром странности в городе");
      case 199:
        return RenlatiaLife.GetString("Get profit in the bank", "Получить прибыль в банке");
      // The fallback is a fixed "-" that is not passed through GetString, so it is the same in
      // both languages and an unknown number raises no exception.
      default:
        return "-";
    }
  }
}
