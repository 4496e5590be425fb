/*
 * Looks up method and field declarations of a compiled type by name, and keeps a name-hash table
 * that speeds up method lookup. M_provide_hash_table_functions fills F_Table_fun with the methods
 * added since the last call, and M_do_search_fun reads that table before falling back to scans of
 * own methods, test methods, the base type and imports. M_Search_field looks through fields and
 * then up the base chain, and M_Find_field wraps it with compiler error messages and a
 * trailing-underscore retry. The searches share the global Recursion_counter and
 * global_activity_counter, and each one releases every working hard link in its finally block, but
 * not the one it returns.
 */
namespace AL4_project {
public partial class Methods_C_Type : AL4.Methods_AL4_object {

    // Global name: Provide_hash_table_functions

    public virtual void M_provide_hash_table_functions() {
        // index is declared outside the try so that, once the loop ends, it is the value the table
        // stores for each method name. fun_obj starts as the none link and is released in finally
        // even on early return.
        int index = 0;
        AL4.Ref_obj fun_obj = C_Fun.NoneObj_C_Fun.hard_link;
        try {
            // Rem ' ВАЖНО: ХЭШ-ТАБЛИЦА ПОКРЫВАЕТ ТОЛЬКО ТЕ СВОЙСТВА (ХОТЯ БЫ ОДНО ИЗ СВОЙСТВ), В КОТОРЫХ НЕТ НАСЛЕДОВАНИЯ (ИНАЧЕ СЛИШКОМ БОЛЬШОЙ ОБЪЁМ ДАННЫХ)
            if (((C_Type) THIS.hard_link.Obj).F_Amount_of_known >= ((C_Type) THIS.hard_link.Obj).F_Method.Count) {
                return;
            }
            if (((C_Type) THIS.hard_link.Obj).F_Table_fun.Count == 0) {
                // The table is allocated with 4096 slots only on first use, when it is still
                // empty; later calls add to the same table.
                C_Calc_hash.M_Allocate_capacity(((C_Type) THIS.hard_link.Obj).F_Table_fun, 4096);
            }
            string name = "";
            int hash_code = 0;
            // Rem ' ОБХОДИМ МЕТОДЫ
            int first = ((C_Type) THIS.hard_link.Obj).F_Amount_of_known;
            int last = ((C_Type) THIS.hard_link.Obj).F_Method.Count - 1;
            last++;
            for (index = first; index < last; index++) {
                // Each step spends one unit of the shared global activity budget. When it drops
                // below zero, the periodic long-operation check runs.
                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                AL4.AL4_object.Object_assign_hard(ref fun_obj, ((C_Type) THIS.hard_link.Obj).F_Method.get_obj(index).Obj);
                // Missing entries and methods with no names add nothing to the table but still
                // count as known once the loop finishes.
                if (AL4.AL4_system.Is_none(fun_obj) || ((C_Fun) fun_obj.Obj).F_Names.Count == 0) {
                    continue;
                }
                // Rem ' ОБХОДИМ ИМЕНА МЕТОДА
                for (int name_count = ((C_Fun) fun_obj.Obj).F_Names.Count, name_index = 0; name_index < name_count; name_index++) {
                    name = ((C_Fun) fun_obj.Obj).F_Names.get_str(name_index);
                    if ((--AL4.AL4_system.global_activity_counter) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    hash_code = C_Calc_hash.M_Calc_hash12(name);
                    // A slot already set means another name landed there, so the slot becomes -1.
                    // Later names with that hash leave it at -1, because -1 is also non-zero.
                    // Example: a name at method 3 writes 3, then a name at method 8 with the same
                    // hash turns the slot into -1.
                    if (((C_Type) THIS.hard_link.Obj).F_Table_fun.get_int(hash_code) != 0) {
                        ((C_Type) THIS.hard_link.Obj.write).F_Table_fun.set_int(hash_code, -1);
                        // Rem ' ВАЖНО: ЕСЛИ ДВА МЕТОДА ИМЕЛИ ОДНО И ТО ЖЕ ХЭШИРОВАННОЕ ОБРАЩЕНИЕ, ТО ПОМЕЧАЕМ ИХ КАК КОЛЛИЗИЮ (РАЗРЕШИТЬ ПРИДЁТСЯ В МЕДЛЕННОМ ПОИСКЕ, ПРОЙДЯ ПО СПИСКУ МЕТОДОВ)
                    } else {
                        ((C_Type) THIS.hard_link.Obj.write).F_Table_fun.set_int(hash_code, index);
                    }
                }
            }
            ((C_Type) THIS.hard_link.Obj.write).F_Amount_of_known = ((C_Type) THIS.hard_link.Obj).F_Method.Count;
        } finally {
            // Only the loop's working link is released here. After the loop, F_Amount_of_known is
            // set to the full method count, so the next call starts after the last hashed method.
            fun_obj.Ref_dec_hard();
        }
    }

    // Global name: Do_search_fun

    public virtual AL4.Ref_obj M_do_search_fun(string X_N, int X_Flags, bool X_Usage_inc) {
        // The depth check runs before the increment and outside the try, so throwing here leaves
        // Recursion_counter unchanged and the finally block does not decrement it.
        if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
            throw new AL4.TooDeepRecursionException();
        }
        AL4.AL4_system.Recursion_counter++;
        // Every Ref_obj local starts as the matching none link, so the finally block can release
        // all of them whatever the exit path. result_obj is left out of finally because its hard
        // link is what the caller receives.
        AL4.Ref_obj result_obj = C_Fun.NoneObj_C_Fun.hard_link;
        AL4.Ref_obj current_type = C_Type.NoneObj_C_Type.hard_link;
        bool no_type = false;
        bool is_public = false;
        int hash_code = 0;
        AL4.Ref_obj method_obj = C_Fun.NoneObj_C_Fun.hard_link;
        int hash32_x_n = 0, hash32_lowered_x_n = 0;
        int my_flags = 0;
        bool search_imports = false;
        AL4.Ref_obj import_obj = C_Type.NoneObj_C_Type.hard_link;
        string msg = "";
        try {
            // Rem ' Flags:
            // Rem '  Bit 0 - без учёта типов (т. е. только имя)
            // Rem '  Bit 1 - только открытые
            // Rem '  Bit 2 - в регистре.
            // Rem '  Bit 3 - с учётом импортов.
            AL4.AL4_object.Object_assign_hard(ref current_type, ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_class.Obj);
            // Bit 0 and bit 1 become no_type and is_public. Both filter methods by modifier 3 in
            // the table lookup and in the scan below.
            no_type = !((X_Flags & 1) == 0);
            is_public = !((X_Flags & 2) == 0);
            if ((X_Flags & 4) != 0) {
                // The table is brought up to date before use, so methods added since the last
                // lookup are hashed first.
                THIS.Do.M_provide_hash_table_functions();
                // Rem ' ВНАЧАЛЕ ПРОБУЕМ НАЙТИ В ИЗВЕСТНЫХ ХЭШИРОВАННЫМ В ПАМЯТИ МЕТОДАМ
                hash_code = C_Calc_hash.M_Calc_hash12(X_N);
                // Only positive slots are followed. -1 (a collision) and 0 (no entry) fall through
                // to the linear scan, so a method stored at index 0 is found only by the scan.
                if (((C_Type) THIS.hard_link.Obj).F_Table_fun.get_int(hash_code) > 0) {
                    AL4.AL4_object.Object_assign_hard(ref method_obj, ((C_Type) THIS.hard_link.Obj).F_Method.get_obj(((C_Type) THIS.hard_link.Obj).F_Table_fun.get_int(hash_code)).Obj);
                    // The same modifier-3 filter as the scan below is applied. A filtered-out or
                    // non-matching cached method is not final either: the code falls through to
                    // the full search.
                    if (((C_Fun) method_obj.Obj).F_Modifiers.get_bool(3) && is_public) {
                        // Rem ' В КЭШ ТОЛЬКО ТЕ, КОТОРЫЕ НЕ ТЕСТИРУЕМЫЕ или те которые public
                    } else if (!((C_Fun) method_obj.Obj).F_Modifiers.get_bool(3) && no_type) {
                        // Rem ' В КЭШ ТОЛЬКО ТЕ, КОТОРЫЕ НЕ ТЕСТИРУЕМЫЕ или те которые public
                        // Rem ' ВАЖНО: КОСВЕННО ФЛАГ LOWER НЕОБХОДИМО УЧИТЫВАТЬ (А В no_type ЕГО НЕТ)
                    } else if (((C_Fun) method_obj.Obj).F_Names.Contains(X_N)) {
                        // The table keys on a 12-bit hash, so the exact case-sensitive name check
                        // guards against a different name that shares the slot.
                        AL4.AL4_object.Object_assign_hard(ref result_obj, method_obj.Obj);
                        return result_obj;
                    }
                }
            }
            // Both 32-bit hashes are computed once and reused for every method, test method and
            // name below as a cheap pre-check before comparing strings.
            hash32_x_n = C_Calc_hash.M_Calc_hash32(X_N);
            hash32_lowered_x_n = C_Calc_hash.M_Calc_hash32(C_String_functions.M_Lower(X_N));
            // This scan covers all own methods in declaration order, so the first match wins even
            // when the table already held a collision for that name.
            for (int method_count = ((C_Type) THIS.hard_link.Obj).F_Method.Count, method_index = 0; method_index < method_count; method_index++) {
                AL4.AL4_object.Object_assign_hard(ref method_obj, ((C_Type) THIS.hard_link.Obj).F_Method.get_obj(method_index).Obj);
                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                // Methods with modifier 3 are skipped when only public ones are wanted, and the
                // others are skipped when bit 0 is set. With both bits set, every method is
                // skipped.
                if (((C_Fun) method_obj.Obj).F_Modifiers.get_bool(3)) {
                    if (is_public) {
                        continue;
                    }
                } else if (no_type) {
                    continue;
                }
                // With bit 2, names must match exactly. Otherwise both sides are lowered and
                // compared.
                if ((X_Flags & 4) != 0) {
                    // Rem ' счётчик
                    for (int name_count = ((C_Fun) method_obj.Obj).F_Names.Count, name_index = 0; name_index < name_count; name_index++) {
                        if ((--AL4.AL4_system.global_activity_counter) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // The stored per-name hash must equal the query hash before the string
                        // comparison runs. A hash match alone never returns a method.
                        if (hash32_x_n == ((C_Fun) method_obj.Obj).Do.M_Hash_name(name_index) && ((C_Fun) method_obj.Obj).F_Names.get_str(name_index).Equals(X_N)) {
                            AL4.AL4_object.Object_assign_hard(ref result_obj, method_obj.Obj);
                            return result_obj;
                        }
                    }
                } else {
                    // Rem ' счётчик
                    for (int name_count = ((C_Fun) method_obj.Obj).F_Names.Count, name_index = 0; name_index < name_count; name_index++) {
                        if ((--AL4.AL4_system.global_activity_counter) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        // The hash pre-check here uses the lowered hash of both the query and the
                        // stored name.
                        if (hash32_lowered_x_n == ((C_Fun) method_obj.Obj).Do.M_Hash_low(name_index) && C_String_functions.M_Lower(((C_Fun) method_obj.Obj).F_Names.get_str(name_index)).Equals(C_String_functions.M_Lower(X_N))) {
                            AL4.AL4_object.Object_assign_hard(ref result_obj, method_obj.Obj);
                            return result_obj;
                        }
                    }
                }
            }
            // Test methods are searched only while the compiler's current function is a test. This
            // pass is always case-sensitive, whatever bit 2 says.
            if (((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
                // Rem ' ВКЛЮЧАЕМ МЕТОДЫ ТЕСТИРУЕМОГО МОДУЛЯ
                for (int test_count = ((C_Type) THIS.hard_link.Obj).F_Test.Count, test_index = 0; test_index < test_count; test_index++) {
                    AL4.AL4_object.Object_assign_hard(ref method_obj, ((C_Type) THIS.hard_link.Obj).F_Test.get_obj(test_index).Obj);
                    if ((--AL4.AL4_system.global_activity_counter) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    // Rem ' счётчик
                    for (int name_count = ((C_Fun) method_obj.Obj).F_Names.Count, name_index = 0; name_index < name_count; name_index++) {
                        if ((--AL4.AL4_system.global_activity_counter) < 0) {
                            AL4.AL4_system.check_long_operation();
                        }
                        if (hash32_x_n == ((C_Fun) method_obj.Obj).Do.M_Hash_name(name_index) && ((C_Fun) method_obj.Obj).F_Names.get_str(name_index).Equals(X_N)) {
                            AL4.AL4_object.Object_assign_hard(ref result_obj, method_obj.Obj);
                            return result_obj;
                        }
                    }
                }
            }
            // Rem ' СЛИВАЕМ НАСЛЕДУЕМЫЕ ПРОПЕРТИ (С ЕСЛИ-ПРОВЕРКОЙ, ЧТОБЫ НЕ УВЕЛИЧИВАТЬ СИЛЬНО КОЛ-ВО ВЫДЕЛЕННЫХ ТИПОВ)
            if (! AL4.AL4_system.Is_none(((C_Type) THIS.hard_link.Obj).F_Base_)) {
                // Only bits 0 and 2 are passed to the base type, so the base search does not apply
                // the public filter and does not look through imports.
                my_flags = ((X_Flags & 1) | (X_Flags & 4));
                // M_Search_fun on the base type is expected to come back here through its own
                // M_do_search_fun, so depth is bounded by Recursion_counter.
                AL4.AL4_object.Object_assign_hard(ref result_obj, ((C_Type) ((C_Type) THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(X_N, my_flags, X_Usage_inc).Obj);
                if (! AL4.AL4_system.Is_none(result_obj)) {
                    return result_obj;
                }
            }
            // A second base search is made only from a test function compiling this very type, and
            // it now passes bit 3 so the base type's imports are searched too.
            if (! AL4.AL4_system.Is_none(((C_Type) THIS.hard_link.Obj).F_Base_) && ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test && current_type.Obj == THIS.hard_link.Obj) {
                // ВАЖНО: В ТЕСТОВЫХ ФУНКЦИЯХ TEST РАЗРЕШАЕМ ВИДЕТЬ ИМПОРТЫ РОДИТЕЛЯ
                my_flags = ((X_Flags & 1) | (X_Flags & 4) | (X_Flags & 8));
                AL4.AL4_object.Object_assign_hard(ref result_obj, ((C_Type) ((C_Type) THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_fun(X_N, my_flags, X_Usage_inc).Obj);
                if (! AL4.AL4_system.Is_none(result_obj)) {
                    return result_obj;
                }
            }
            // Rem ' ВАЖНО: ЧЕРЕЗ ИМПОРТЫ МЫ ИЩЕМ БОЛЕЕ РИСКОВО, ПОЭТОМУ ВКЛЮЧАЕМ ФЛАГ NO_IMPORT В ЭТОТ МОМЕНТ
            search_imports = ((X_Flags & 8) != 0);
            // ПРОВЕРЯЕМ НАЛИЧИЕ ЗАПРЕЩЕНИЯ ВИДЕТЬ ИМПОРТЫ
            if (! search_imports) {
                // Without bit 3 the search stops here. result_obj is still the none link, or
                // whatever the last base search returned, which is also none when it got this far.
                return result_obj;
            }
            // ВНИМАНИЕ: ЕСЛИ КОМПИЛИРУЕТСЯ ИНТЕРФЕЙС, ТО МЫ ТАК И НЕ ПОВТОРИМ ПОИСК
            // если из тестируемго модуля то разрешаем смотреть и test и обычные типы
            int first_import = 0;
            // Normal imports and test imports are walked as one index range. Indices below
            // F_Import_.Count are normal imports, and the rest index into F_Test_import_ after
            // subtracting that count.
            int import_count = ((C_Type) THIS.hard_link.Obj).F_Import_.Count + ((C_Type) THIS.hard_link.Obj).F_Test_import_.Count - 1;
            // Example: 3 normal and 2 test imports give import_count 5, so indices 0 to 2 are
            // normal and 3 and 4 map to test imports 0 and 1.
            import_count++;
            for (int import_index = first_import; import_index < import_count; import_index++) {
                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                // Rem '  ******обход нормальных*******
                if (import_index < ((C_Type) THIS.hard_link.Obj).F_Import_.Count) {
                    AL4.AL4_object.Object_assign_hard(ref import_obj, ((C_Type) THIS.hard_link.Obj).F_Import_.get_obj(import_index).Obj);
                } else {
                    // Rem '  *** обход тестовых ***
                    // проверка на тестовую функцию чтоб когда ищем в обычной функции не увидить тестовый импорт
                    if (! ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
                        // All normal imports come first in the range, so leaving at the first test
                        // import ends the whole loop for non-test functions.
                        break;
                    }
                    AL4.AL4_object.Object_assign_hard(ref import_obj, ((C_Type) THIS.hard_link.Obj).F_Test_import_.get_obj(import_index - ((C_Type) THIS.hard_link.Obj).F_Import_.Count).Obj);
                }
                // Bit 0 is always set for imported types, so the no-type filter applies there.
                // Only the case bit is carried over, so imports are not searched through their own
                // imports and the public bit is dropped.
                my_flags = (1 | (X_Flags & 4));
                AL4.AL4_object.Object_assign_hard(ref result_obj, ((C_Type) import_obj.Obj).Do.M_Search_fun(X_N, my_flags, X_Usage_inc).Obj);
                if (! AL4.AL4_system.Is_none(result_obj)) {
                    // Rem ' ВАЖНО: В ИНТЕРФЕЙС НЕ ВКЛЮЧАЕМ ПРИВАТНЫЕ МЕТОДЫ ИМПОРТИРУЕМЫХ ТИПОВ
                    if (! ((C_Fun) result_obj.Obj).Do.M_Is_public() && ((C_Fun) result_obj.Obj).Do.M_Class().Obj != current_type.Obj && !((C_Type) ((C_Fun) result_obj.Obj).Do.M_Class().Obj).F_Friends.Contains(((C_Type) current_type.Obj).F_Names.get_str(0))) {
                        // The error is only reported, and the method found is still returned
                        // below. It is skipped when the method is public, belongs to the current
                        // class, or its class lists the current class's first name as a friend.
                        msg = AL4.AL4_system.Localize_str[145+C_Type.First_localize_item] + " ";
                        msg = msg + ((C_Fun) result_obj.Obj).Do.M_Whole_name() + AL4.AL4_system.Localize_str[146+C_Type.First_localize_item] + " " + ((C_Type) ((C_Fun) result_obj.Obj).Do.M_Class().Obj).Do.M_Whole_name();
                        msg = msg + ") " + AL4.AL4_system.Localize_str[147+C_Type.First_localize_item] + ", current " + "class is " + ((C_Type) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_class.Obj).Do.M_Whole_name();
                        ((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).Do.M_Err(msg);
                    }
                    // The import is added to F_Used_imports_ only once, even when many methods are
                    // found through it.
                    if (!((C_Type) THIS.hard_link.Obj).F_Used_imports_.Contains(import_obj)) {
                        // Rem ' ВАЖНО: ИМПОРТ СЧИТАЕТСЯ ИСПОЛЬЗОВАННЫМ ДАЖЕ ЕСЛИ МЕТОД ПРИВАТНЫЙ (поэтому ставим выход в самом конце)
                        ((C_Type) THIS.hard_link.Obj.write).F_Used_imports_.Add(import_obj);
                    }
                    // Rem ' некритичный глюк: если будет вызов protected через потомка, то это добавится в список as_used_imports_, и тим самым будет экспортирован (если это будет вызов его через типизированный import), но это не запретить, так как уйдёт большой объём ресурсов
                    return result_obj;
                }
            }
            // ВКЛЮЧАЕМ МЕТОДЫ тестируемого модуля если мы в тестируемой функции
            if ((X_Flags & 4) != 0 || !((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).F_Is_test) {
                // The case-insensitive pass over test methods below runs only when bit 2 is clear
                // and the current function is a test. With bit 2 set, the exact pass earlier is
                // the only test-method search.
                return result_obj;
            }
            // It mirrors the test pass earlier but compares lowered names, so a test method whose
            // name differs only in case is found last of all.
            for (int test_count = ((C_Type) THIS.hard_link.Obj).F_Test.Count, test_index = 0; test_index < test_count; test_index++) {
                AL4.AL4_object.Object_assign_hard(ref method_obj, ((C_Type) THIS.hard_link.Obj).F_Test.get_obj(test_index).Obj);
                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                // Rem ' счётчик
                for (int name_count = ((C_Fun) method_obj.Obj).F_Names.Count, name_index = 0; name_index < name_count; name_index++) {
                    if ((--AL4.AL4_system.global_activity_counter) < 0) {
                        AL4.AL4_system.check_long_operation();
                    }
                    if (hash32_lowered_x_n == ((C_Fun) method_obj.Obj).Do.M_Hash_low(name_index) && C_String_functions.M_Lower(((C_Fun) method_obj.Obj).F_Names.get_str(name_index)).Equals(C_String_functions.M_Lower(X_N))) {
                        AL4.AL4_object.Object_assign_hard(ref result_obj, method_obj.Obj);
                        return result_obj;
                    }
                }
            }
            return result_obj;
        } catch (System.OutOfMemoryException ex) {
            AL4.AL4_system.Any_exception(ex);
            // Recursion_counter is still raised during the catch, so a value above 1 means an
            // outer search is on the stack and the exception is passed up to it. Only the
            // outermost call turns it into a none result.
            if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
            }
            return C_Fun.NoneObj_C_Fun.hard_link;
        } catch (AL4.TooDeepRecursionException ex) {
            AL4.AL4_system.Any_exception(ex);
            if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
            }
            return C_Fun.NoneObj_C_Fun.hard_link;
        } finally {
            // This runs after any catch, so every path that passed the increment restores the
            // counter and releases the working links.
            AL4.AL4_system.Recursion_counter--;
            current_type.Ref_dec_hard();
            method_obj.Ref_dec_hard();
            import_obj.Ref_dec_hard();
        }
    }

    // Global name: Search_test

    public virtual AL4.Ref_obj M_Search_test(string X_N) {
        // Returns the first test method with a name that equals X_N exactly, or the none link.
        AL4.Ref_obj result_obj = C_Fun.NoneObj_C_Fun.hard_link;
        AL4.Ref_obj method_obj = C_Fun.NoneObj_C_Fun.hard_link;
        try {
            // Only this type's own F_Test list is scanned, with no base types or imports and no
            // case folding.
            for (int test_count = ((C_Type) THIS.hard_link.Obj).F_Test.Count, test_index = 0; test_index < test_count; test_index++) {
                AL4.AL4_object.Object_assign_hard(ref method_obj, ((C_Type) THIS.hard_link.Obj).F_Test.get_obj(test_index).Obj);
                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if (((C_Fun) method_obj.Obj).F_Names.Contains(X_N)) {
                    AL4.AL4_object.Object_assign_hard(ref result_obj, method_obj.Obj);
                    return result_obj;
                }
            }
            return result_obj;
        } finally {
            method_obj.Ref_dec_hard();
        }
    }

    // Global name: Search_operator

    public virtual AL4.Ref_obj M_Search_operator(byte X_Op, AL4.Ref_obj X_A, AL4.Ref_obj X_B) {
        // Finds the first own method that is an operator, carries the name for X_Op, and whose
        // parameters accept X_A and, when given, X_B.
        AL4.Ref_obj result_obj = C_Fun.NoneObj_C_Fun.hard_link;
        AL4.Ref_obj fun_obj = C_Fun.NoneObj_C_Fun.hard_link;
        string find_name = "";
        AL4.Ref_obj expr_obj = C_Expr.NoneObj_C_Expr.hard_link;
        bool rez = false;
        AL4.Ref_obj expr_a = C_Type.NoneObj_C_Type.hard_link;
        bool are_array = false;
        AL4.Ref_obj expr_b = C_Expr.NoneObj_C_Expr.hard_link;
        bool rez2 = false;
        AL4.Ref_obj expr_b2 = C_Type.NoneObj_C_Type.hard_link;
        bool are_array2 = false;
        try {
            // Own methods are scanned in declaration order, and the first one that passes every
            // check is returned.
            for (int method_count = ((C_Type) THIS.hard_link.Obj).F_Method.Count, method_index = 0; method_index < method_count; method_index++) {
                AL4.AL4_object.Object_assign_hard(ref fun_obj, ((C_Type) THIS.hard_link.Obj).F_Method.get_obj(method_index).Obj);
                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                if (!((C_Fun) fun_obj.Obj).F_Is_operator) {
                    continue;
                }
                // The codes 0 to 3 map to _Plus, _Minus, _Multiply and _Divide. find_name is only
                // set by this chain, so it keeps whatever an earlier iteration assigned.
                if (X_Op == 0) {
                    find_name = "_Plus";
                } else if (X_Op == 1) {
                    find_name = "_Minus";
                } else if (X_Op == 2) {
                    find_name = "_Multiply";
                } else if (X_Op == 3) {
                    find_name = "_Divide";
                }
                // Only the first name of the operator method is compared, and the comparison is
                // case-sensitive.
                if (! find_name.Equals(((C_Fun) fun_obj.Obj).F_Names.get_str(0))) {
                    continue;
                }
                // A new expression is built for each candidate. Operation 5 with F_Var_arg set to
                // the first parameter makes it stand for that parameter, so it can be checked
                // against X_A with M_Check_compat.
                AL4.AL4_object.Object_assign_hard(ref expr_obj, C_Expr.New().Obj);
                ((C_Expr) expr_obj.Obj.write).F_Operation = 5;
                AL4.AL4_object.Object_assign_hard(ref ((C_Expr) expr_obj.Obj.write).F_Var_arg, ((C_Fun) fun_obj.Obj).F_Param.get_obj(0).Obj);
                // Compatibility is judged by the compiler's current function, not by this type.
                rez = ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_compat(expr_obj, X_A);
                AL4.AL4_object.Object_assign_hard(ref expr_a, ((C_Expr) X_A.Obj).Do.M_Type_expr().Obj);
                are_array = ((C_Expr) X_A.Obj).Do.M_Is_array();
                // If the direct check fails and X_A's type has kind 1, and neither side is an
                // array, the parameter's type is checked against REAL instead.
                if (!rez && ((C_Type) expr_a.Obj).F_Kind == 1 && !((C_Expr) expr_obj.Obj).Do.M_Is_array() && !are_array) {
                    // Rem ' наш обобщённый тип целочилсенный
                    rez = ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat(((C_Var) ((C_Expr) expr_obj.Obj).F_Var_arg.Obj).F_Type_, ((C_Compiler) THIS.Do.M_comp().Obj).F_TYPE_REAL);
                } else if (!rez && ((C_Type) ((C_Var) ((C_Expr) expr_obj.Obj).F_Var_arg.Obj).F_Type_.Obj).F_Kind == 1) {
                    // In the other fallback the parameter's type has kind 1. Both sides must be
                    // non-arrays, and X_A's type must be compatible with REAL in that direction.
                    rez = !((C_Expr) expr_obj.Obj).Do.M_Is_array() && !are_array;
                    // используем более безопасную проверку
                    rez = rez && ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat(((C_Compiler) THIS.Do.M_comp().Obj).F_TYPE_REAL, ((C_Expr) X_A.Obj).Do.M_Type_expr());
                }
                if (!rez) {
                    continue;
                }
                // A unary use (no X_B) skips two-parameter operators, and a binary use skips
                // one-parameter operators.
                if (AL4.AL4_system.Is_none(X_B) && ((C_Fun) fun_obj.Obj).F_Param.Count == 2) {
                    continue;
                }
                if (! AL4.AL4_system.Is_none(X_B) && ((C_Fun) fun_obj.Obj).F_Param.Count == 1) {
                    continue;
                }
                // For a unary use, a one-parameter operator that accepted X_A is the answer.
                if (AL4.AL4_system.Is_none(X_B) && ((C_Fun) fun_obj.Obj).F_Param.Count == 1) {
                    AL4.AL4_object.Object_assign_hard(ref result_obj, fun_obj.Obj);
                    return result_obj;
                }
                AL4.AL4_object.Object_assign_hard(ref expr_b, C_Expr.New().Obj);
                ((C_Expr) expr_b.Obj.write).F_Operation = 5;
                AL4.AL4_object.Object_assign_hard(ref ((C_Expr) expr_b.Obj.write).F_Var_arg, ((C_Fun) fun_obj.Obj).F_Param.get_obj(1).Obj);
                rez2 = ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_compat(expr_b, X_B);
                AL4.AL4_object.Object_assign_hard(ref expr_b2, ((C_Expr) X_B.Obj).Do.M_Type_expr().Obj);
                are_array2 = ((C_Expr) X_B.Obj).Do.M_Is_array();
                if (!rez2 && ((C_Type) expr_b2.Obj).F_Kind == 1 && !((C_Expr) expr_b.Obj).Do.M_Is_array() && !are_array2) {
                    // Rem ' наш обобщённый тип целочилсенный
                    rez2 = ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat(((C_Expr) expr_b.Obj).Do.M_Type_expr(), ((C_Compiler) THIS.Do.M_comp().Obj).F_TYPE_REAL);
                } else if (!rez2 && ((C_Type) ((C_Expr) expr_b.Obj).Do.M_Type_expr().Obj).F_Kind == 1) {
                    rez2 = !((C_Expr) expr_b.Obj).Do.M_Is_array() && !are_array2;
                    // используем более безопасную проверку
                    rez2 = rez2 && ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_types_compat(((C_Compiler) THIS.Do.M_comp().Obj).F_TYPE_REAL, ((C_Expr) X_B.Obj).Do.M_Type_expr());
                }
                // An operator whose second operand fails is skipped, and the scan goes on with the
                // next method.
                if (rez2) {
                    AL4.AL4_object.Object_assign_hard(ref result_obj, fun_obj.Obj);
                    return result_obj;
                }
            }
            // Returns the none link when no operator matched.
            return result_obj;
        } finally {
            fun_obj.Ref_dec_hard();
            expr_obj.Ref_dec_hard();
            expr_a.Ref_dec_hard();
            expr_b.Ref_dec_hard();
            expr_b2.Ref_dec_hard();
        }
    }

    // Global name: Find_field

    public virtual AL4.Ref_obj M_Find_field(string X_N) {
        // Wraps M_Search_field and reports a compiler error when no field is found. In every such
        // case it returns the none link.
        AL4.Ref_obj result_obj = C_Var.NoneObj_C_Var.hard_link;
        string fix_n = "";
        AL4.Ref_obj result_obj2 = C_Var.NoneObj_C_Var.hard_link;
        string msg = "";
        try {
            AL4.AL4_object.Object_assign_hard(ref result_obj, THIS.Do.M_Search_field(X_N).Obj);
            // All the error handling below runs only when the plain lookup found nothing.
            if (AL4.AL4_system.Is_none(result_obj)) {
                // ИЛИ С УГЛОМ ИЛИ С ПОДЧЁРКИВАНИЕМ
                if (((C_Type) THIS.hard_link.Obj).F_Kind == 5) {
                    fix_n = X_N;
                    // For kind-5 types a trailing underscore is toggled for a second try: a name
                    // ending in "_" is cut with Substring, and any other name gets "_" appended.
                    if ("_".Equals(AL4.AL4_system.Single_symbol(X_N, X_N.Length - 1))) {
                        fix_n = AL4.AL4_system.Substring(X_N, 0, X_N.Length - 1 - 1);
                    } else {
                        fix_n = fix_n + "_";
                    }
                    // The retry goes through M_Search_field, so it also checks base types and can
                    // raise its own deprecation checks.
                    AL4.AL4_object.Object_assign_hard(ref result_obj2, THIS.Do.M_Search_field(fix_n).Obj);
                }
                // When only the toggled name exists, the error names the field that does exist and
                // still returns none. The caller never receives the near match.
                if (! AL4.AL4_system.Is_none(result_obj2)) {
                    // ВОЗМОЖНО ОПЕЧАТКА (ПЕРЕУСЛОЖНЕНИЕ В ИМЕНИ), ВЫВОДИМ ТО ЧТО ТОЧНО СУЩЕСТВУЕТ
                    msg = AL4.AL4_system.Localize_str[148+C_Type.First_localize_item] + " " + X_N;
                    msg = msg + " " + AL4.AL4_system.Localize_str[149+C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name();
                    msg = msg + ", " + AL4.AL4_system.Localize_str[150+C_Type.First_localize_item] + " " + ((C_Var) result_obj2.Obj).Do.M_Whole_name() + "?";
                    THIS.Do.M_err(msg);
                    return result_obj;
                }
                // Kind-5 types that failed both lookups get their own not-found message naming
                // this type.
                if (((C_Type) THIS.hard_link.Obj).F_Kind == 5) {
                    THIS.Do.M_err(AL4.AL4_system.Localize_str[151+C_Type.First_localize_item] + " " + X_N + " " + AL4.AL4_system.Localize_str[152+C_Type.First_localize_item] + " " + THIS.Do.M_Whole_name());
                    return result_obj;
                }
                // For kind-7 types the message names the base type and this type joined by a dot.
                if (((C_Type) THIS.hard_link.Obj).F_Kind == 7) {
                    // НЕТ ВАЛИДНЫХ ПРОПЕРТИ В ТИПЕ РОДИТЕЛЕ
                    msg = AL4.AL4_system.Localize_str[153+C_Type.First_localize_item] + " " + X_N;
                    msg = msg + " " + AL4.AL4_system.Localize_str[154+C_Type.First_localize_item] + " " + ((C_Type) ((C_Type) THIS.hard_link.Obj).F_Base_.Obj).Do.M_Whole_name() + "." + THIS.Do.M_Whole_name();
                    THIS.Do.M_err(msg);
                    return result_obj;
                }
                // Every other kind gets a generic not-found message.
                THIS.Do.M_err(AL4.AL4_system.Localize_str[155+C_Type.First_localize_item] + " " + X_N + " " + AL4.AL4_system.Localize_str[156+C_Type.First_localize_item]);
            }
            return result_obj;
        } catch (System.OutOfMemoryException ex) {
            AL4.AL4_system.Any_exception(ex);
            // Find_field does not raise Recursion_counter itself, so the counter shows how deep
            // its callers already are. Only a call outside any search turns the exception into a
            // none result.
            if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
            }
            return C_Var.NoneObj_C_Var.hard_link;
        } finally {
            result_obj2.Ref_dec_hard();
        }
    }

    // Global name: Search_field

    public virtual AL4.Ref_obj M_Search_field(string X_Name) {
        // Same depth guard as the method search: the check runs before the try, and the counter
        // goes up only after it passes.
        if (AL4.AL4_system.Recursion_counter > AL4.AL4_system.Max_recursion_deep) {
            throw new AL4.TooDeepRecursionException();
        }
        AL4.AL4_system.Recursion_counter++;
        AL4.Ref_obj result_obj = C_Var.NoneObj_C_Var.hard_link;
        bool any_case = false;
        string name = "";
        AL4.Ref_obj field_obj = C_Var.NoneObj_C_Var.hard_link;
        try {
            // Whether names are case-insensitive depends on the class being compiled, reached
            // through this type's parser and its compiler. The none compiler is used when that
            // link is not set.
            if (((C_Type) ((C_Compiler) AL4.AL4_system.As_obj(((C_Parser) ((C_Type) THIS.hard_link.Obj).F_Parse.Obj).F_Compiler_, C_Compiler.NoneObj_C_Compiler.hard_link).Obj).F_Current_class.Obj).Do.M_Any_case()) {
                // Rem ' ICASE без учёта регистра
                any_case = true;
                // The query is lowered once here and matched against each field's lowered names.
                name = C_String_functions.M_Lower(X_Name);
            }
            // ВСЕ ПОЛЯ (ВАЖНО: ДЛЯ ПРОПЕРТИ TEST КОД: a.b := 5 НЕ РАБОТАЕТ, ТАК КАК ЗАПИСЬ ПРОИСХОДИТ В ГЕТТЕР, А НЕ СЕТТЕР, ИГНОРИРУЯ КЭШ х_)
            for (int field_count = ((C_Type) THIS.hard_link.Obj).F_Field.Count, field_index = 0; field_index < field_count; field_index++) {
                // Own fields are checked in declaration order before any base type, so an own
                // field hides a base field of the same name.
                AL4.AL4_object.Object_assign_hard(ref field_obj, ((C_Type) THIS.hard_link.Obj).F_Field.get_obj(field_index).Obj);
                if ((--AL4.AL4_system.global_activity_counter) < 0) {
                    AL4.AL4_system.check_long_operation();
                }
                // Lowered names are only requested in case-insensitive mode, just before they are
                // compared.
                if (any_case) {
                    ((C_Var) field_obj.Obj).Do.M_Provide_names_lowered();
                }
                if (! any_case && ((C_Var) field_obj.Obj).F_Names.Contains(X_Name) || any_case && ((C_Var) field_obj.Obj).F_Names_low.Contains(name)) {
                    AL4.AL4_object.Object_assign_hard(ref result_obj, field_obj.Obj);
                    if (!AL4.AL4_system.Is_none(((C_Var) result_obj.Obj).F_Redirect_)) {
                        AL4.AL4_object.Object_assign_hard(ref result_obj, ((C_Var) result_obj.Obj).F_Redirect_.Obj);
                    }
                    ((C_Fun) ((C_Compiler) THIS.Do.M_comp().Obj).F_Current_fun.Obj).Do.M_Check_var_abandoned_deprecated(result_obj);
                    // A matched field is replaced by its redirect target, following one step only,
                    // and then checked for abandoned or deprecated use by the current function
                    // before it is returned.
                    return result_obj;
                }
            }
            // Base fields are searched only when no own field matched. The recursive call runs its
            // own redirect and deprecation steps.
            if (! AL4.AL4_system.Is_none(((C_Type) THIS.hard_link.Obj).F_Base_)) {
                // НАСЛЕДУЕМ ПОЛЯ
                AL4.AL4_object.Object_assign_hard(ref result_obj, ((C_Type) ((C_Type) THIS.hard_link.Obj).F_Base_.Obj).Do.M_Search_field(X_Name).Obj);
            }
            // Returns the none link when neither this type nor any base declares the name.
            return result_obj;
        } catch (AL4.TooDeepRecursionException ex) {
            // Only the depth exception is caught here. It is passed up when an outer search is
            // still active, and turned into a none result at the outermost level.
            AL4.AL4_system.Any_exception(ex);
            if (AL4.AL4_system.Recursion_counter > 1) {
                throw;
            }
            return C_Var.NoneObj_C_Var.hard_link;
        } finally {
            AL4.AL4_system.Recursion_counter--;
            field_obj.Ref_dec_hard();
        }
    }
}
}
